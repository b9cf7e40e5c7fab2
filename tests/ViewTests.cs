/*
 * Checks the cameras on the seed-7 level. The main camera follows the player and is clamped at the
 * level's edges. The minimap camera frames the whole level, and Tab enlarges its image.
 * PlaceTargetWithMouse moves itself onto the 3D box a click hits and passes itself to another
 * object.
 */
using UnityEngine;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class ViewTests
{
    [Fact]
    public void CameraFollowsPlayerAndStopsAtLevelEdges()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        GameScene.Play("1 0 0 800 250");
        // The camera sits on the player and keeps z at -10.
        Assert.Equal(new Vector3(player.transform.position.x, player.transform.position.y, -10), Camera.main.transform.position);
        player.transform.position = new Vector3(0, 0, 0);
        GameScene.Play("1 0 0 800 250");
        // The level's edge is at -3, and the view reaches 8 units across and 5 up from its centre,
        // so the camera stops at (5, 2). At the far edge, 101, it stops at (93, 96).
        Assert.Equal(new Vector3(-3 + 8, -3 + 5, -10), Camera.main.transform.position);
        player.transform.position = new Vector3(100, 100, 0);
        GameScene.Play("1 0 0 800 250");
        Assert.Equal(new Vector3(101 - 8, 101 - 5, -10), Camera.main.transform.position);
    }

    [Fact]
    public void MinimapFramesWholeLevelAndTabFillsScreenWithItsImage()
    {
        GameScene.Build(7);
        GameObject minimap = GameObject.FindGameObjectWithTag("Minimap");
        Camera camera = minimap.GetComponent<Camera>();
        // The level's corners map to viewport (0, 0) and (1, 1), with 10 as the depth in front of
        // the minimap camera.
        Assert.Equal(new Vector3(0, 0, 10), camera.WorldToViewportPoint(new Vector3(-3, -3, 0)));
        Assert.Equal(new Vector3(1, 1, 10), camera.WorldToViewportPoint(new Vector3(101, 101, 0)));
        // The second camera among the minimap's children must have the same size.
        Assert.Equal(camera.orthographicSize, minimap.GetComponentsInChildren<Camera>()[1].orthographicSize);

        Transform image = Object.FindObjectsOfType<MinimapImage>()[0].transform;
        GameScene.Play("1 0 0 400 250 Tab");
        Assert.Equal(new Vector3(5, 5, 1), image.localScale);
        Assert.Equal(Vector3.zero, image.localPosition);
        GameScene.Play("1 0 0 400 250");
        // Without Tab, the image goes back to its smaller corner size and place.
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), image.localScale);
        Assert.Equal(new Vector3(340, 190, 0), image.localPosition);
    }

    class Receiver : MonoBehaviour
    {
        public Transform target;

        /// <summary>
        /// SetTarget is private, so it can only be reached by name through a message; the test sees
        /// the call through target.
        /// </summary>
        void SetTarget(Transform target)
        {
            this.target = target;
        }
    }

    [Fact]
    public void ClickPlacesTargetOffClickedBoxAndSendsSetTarget()
    {
        GameScene.Build(7);
        GameScene.Play("1 0 0 400 250");
        Vector3 view = Camera.main.transform.position;
        GameObject box = new GameObject();
        // The box's faces lie at z 4 and 6, and it spans x from view.x - 1 to view.x + 3. So a
        // click at the screen centre hits its near face straight ahead.
        box.transform.position = new Vector3(view.x + 1, view.y, 5);
        box.AddComponent<BoxCollider>().size = new Vector3(4, 4, 2);
        Receiver receiver = new GameObject().AddComponent<Receiver>();
        PlaceTargetWithMouse placer = new GameObject().AddComponent<PlaceTargetWithMouse>();
        placer.setTargetOn = receiver.gameObject;

        GameScene.Play("1 0 0 400 250 Mouse0");
        // The placer lands 1.5 off the hit point along the face's normal, which points back toward
        // the camera.
        Assert.Equal(new Vector3(view.x, view.y, 4 - 1.5f), placer.transform.position);
        Assert.Same(placer.transform, receiver.target);
        placer.transform.position = Vector3.zero;
        // A click repeated right after the last one, with Mouse0 still down, moves nothing. After
        // the release, a press at the screen corner misses every box, so the placer stays at zero.
        GameScene.Play("1 0 0 400 250 Mouse0");
        GameScene.Play("1 0 0 400 250");
        GameScene.Play("1 0 0 0 0 Mouse0");
        Assert.Equal(Vector3.zero, placer.transform.position);
    }
}
