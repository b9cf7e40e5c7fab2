/*
 * Centres the camera on the player but clamps it so the view stays within the map. Awake caches
 * the camera and the Player-tagged object once; each Update takes the map corners from the
 * MapManager in game coordinates and sets the camera's position, with z held at -10.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    GameObject _player;
    Camera _follow;
    private void Awake()
    {
        Camera[] cameras = GetComponents<Camera>();
        foreach (Camera c in cameras)
        {
            if (c.CompareTag("MainCamera"))
            {
                _follow = c;
            }
        }
        _follow = GetComponent<Camera>();
        _player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 player_position = _player.transform.position;
        MapManager map_manager = GameObject.FindGameObjectWithTag("MapManager").GetComponent<MapManager>();
        Vector2 map_start = map_manager.ConvertToGameCoords(new Vector2(-1.5f, -1.5f));
        Vector2 map_end = map_manager.ConvertToGameCoords(new Vector2(map_manager.grid_length + .5f, map_manager.grid_width + .5f));
        Vector3 camera_position = new Vector3(player_position.x, player_position.y, -10);
        Vector2 midpoint = (map_end + map_start)/2;

        if (player_position.x < midpoint.x)
        {
            // Half the view's width is orthographicSize times aspect, so on the left half only the
            // left edge clamps: size 5, aspect 2, map_start.x 0 and player x 3 give max(10, 3) =
            // 10.
            camera_position.x = Mathf.Max(map_start.x + _follow.orthographicSize*_follow.aspect, player_position.x);
        }
        else {
            camera_position.x = Mathf.Min(map_end.x - _follow.orthographicSize*_follow.aspect, player_position.x);
        }

        // Half the view's height is orthographicSize alone, clamped against the bottom or top edge
        // the same way.
        if (player_position.y < midpoint.y)
        {
            camera_position.y = Mathf.Max(map_start.y + _follow.orthographicSize, player_position.y);
        }
        else
        {
            camera_position.y = Mathf.Min(map_end.y - _follow.orthographicSize, player_position.y);

        }
        _follow.transform.position = camera_position;
    }
}
