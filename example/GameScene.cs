// The start's scene: the game's objects, as a scene file would hold them, built in code on the
// engine stand-in; the input of one line of the start; the level drawn as characters and a status
// line. The start and the tests share it.
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class GameScene
{
    // Builds the scene and loads it; with no seed, the map takes a random one.
    public static void Build(int? seed)
    {
        Engine.Reset();
        Screen.width = 800;
        Screen.height = 500;

        new GameObject().AddComponent<AstarPath>().data.graphs = new NavGraph[] { new GridGraph() };

        GameObject player = new GameObject { tag = "Player" };
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Rigidbody2D>();
        Character character = player.AddComponent<Character>();
        character.gun = Engine.Prefab(MakeGun(true));

        GameObject mainCamera = new GameObject { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>().orthographic = true;
        mainCamera.AddComponent<CameraFollow>();

        GameObject minimap = new GameObject { tag = "Minimap" };
        minimap.AddComponent<Camera>();
        minimap.AddComponent<Minimap>();
        GameObject square = new GameObject { tag = "sq" };
        square.AddComponent<Camera>();
        square.transform.parent = minimap.transform;

        GameObject canvas = new GameObject();
        canvas.AddComponent<RectTransform>().rect = new Rect(0, 0, 800, 500);
        canvas.AddComponent<Canvas>();
        character.hpText = UIChild(canvas, 160, 30).AddComponent<Text>();
        character.ammoText = UIChild(canvas, 160, 30).AddComponent<Text>();
        UIChild(canvas, 100, 100).AddComponent<MinimapImage>();

        GameObject wall = Engine.Prefab(new GameObject { tag = "Wall", layer = 9 });
        wall.AddComponent<BoxCollider2D>();
        wall.transform.localScale = new Vector3(2, 2, 1);
        MapManager map = new GameObject { tag = "MapManager" }.AddComponent<MapManager>();
        map.seed = seed ?? 0;
        map.useRandomSeed = seed == null;
        map.wallTile = wall;
        map.floorTile = Engine.Prefab(new GameObject { tag = "Ground" });
        map.enemyTypes = new[] { MakeEnemy(3, 30), MakeEnemy(4, 40) };

        Gun spare = MakeGun(true);
        Engine.Load();
        spare.transform.position = player.transform.position + new Vector3(1, 0, 0);
    }

    static GameObject UIChild(GameObject canvas, float width, float height)
    {
        GameObject child = new GameObject();
        child.AddComponent<RectTransform>().rect = new Rect(0, 0, width, height);
        child.transform.parent = canvas.transform;
        return child;
    }

    // A gun in the scene, whose bullets hit enemies if it is the player's, else the player.
    static Gun MakeGun(bool players)
    {
        GameObject bullet = Engine.Prefab(new GameObject());
        BoxCollider2D box = bullet.AddComponent<BoxCollider2D>();
        box.size = new Vector2(.2f, .2f);
        box.isTrigger = true;
        bullet.AddComponent<Rigidbody2D>();
        Bullet script = bullet.AddComponent<Bullet>();
        script.hitsEnemy = players;
        script.hitsPlayer = !players;
        script.damage = 10;
        Gun gun = new GameObject().AddComponent<Gun>();
        gun.bullet = script;
        return gun;
    }

    static Enemy MakeEnemy(float points, float hp)
    {
        GameObject enemy = new GameObject { tag = "Enemy" };
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<AIPath>();
        Enemy script = enemy.AddComponent<Enemy>();
        script._hp = hp;
        script.touchDamage = 20;
        script.force = 300;
        script.pointValue = points;
        script.gun = Engine.Prefab(MakeGun(false));

        GameObject box = new GameObject();
        box.AddComponent<BoxCollider2D>().isTrigger = true;
        script.ammobox = Engine.Prefab(box.AddComponent<AmmoBox>());
        script.ammobox.lowAmount = 5;
        script.ammobox.highAmount = 10;

        GameObject marker = new GameObject();
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<CirclePlayerDisabler>();
        marker.transform.parent = enemy.transform;
        return Engine.Prefab(script);
    }

    // One line of input, "frames horizontal vertical mouseX mouseY [key ...]": holds those axes,
    // that mouse position in screen pixels and those keys for that many frames.
    public static void Play(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        CrossPlatformInputManager.axes["Horizontal"] = float.Parse(words[1]);
        CrossPlatformInputManager.axes["Vertical"] = float.Parse(words[2]);
        Input.mousePosition = new Vector3(float.Parse(words[3]), float.Parse(words[4]), 0);
        Input.held.Clear();
        Input.held.UnionWith(words.Skip(5).Select(System.Enum.Parse<KeyCode>));
        for (int frame = 0; frame < int.Parse(words[0]); frame++)
        {
            Engine.Frame();
        }
    }

    // One row per grid row, the wall ring included: # wall, . floor, @ player, E enemy, a ammo
    // box, g a gun lying free, * bullet.
    public static string Draw()
    {
        MapManager map = GameObject.FindGameObjectWithTag("MapManager").GetComponent<MapManager>();
        float distance = map.ConvertToGameCoords(new Vector2(1, 1)).x;
        char[][] rows = Enumerable.Range(0, map.grid_length + 2).Select(row => new string(' ', map.grid_width + 2).ToCharArray()).ToArray();
        void Mark(Component thing, char mark)
        {
            int row = (int)System.Math.Floor(thing.transform.position.x / distance + .5) + 1;
            int col = (int)System.Math.Floor(thing.transform.position.y / distance + .5) + 1;
            if (row >= 0 && row < rows.Length && col >= 0 && col < rows[row].Length)
            {
                rows[row][col] = mark;
            }
        }
        foreach (GameObject wall in GameObject.FindGameObjectsWithTag("Wall"))
        {
            Mark(wall.transform, '#');
        }
        foreach (GameObject floor in GameObject.FindGameObjectsWithTag("Ground"))
        {
            Mark(floor.transform, '.');
        }
        Character character = GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
        foreach (Gun gun in Object.FindObjectsOfType<Gun>().Where(g => g.transform.parent == null && g != character.GetGun()))
        {
            Mark(gun, 'g');
        }
        foreach (AmmoBox box in Object.FindObjectsOfType<AmmoBox>())
        {
            Mark(box, 'a');
        }
        foreach (Bullet bullet in Object.FindObjectsOfType<Bullet>())
        {
            Mark(bullet, '*');
        }
        foreach (Enemy enemy in Object.FindObjectsOfType<Enemy>())
        {
            Mark(enemy, 'E');
        }
        Mark(character, '@');
        return string.Join("\n", rows.Select(row => new string(row)));
    }

    // The time, the player's position, the HUD texts, enemies left, the camera's position, the
    // minimap image's scale and how many enemy markers are shown.
    public static string Status()
    {
        Character character = GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
        Vector3 player = character.transform.position, view = Camera.main.transform.position;
        Vector3 minimap = Object.FindObjectsOfType<MinimapImage>()[0].transform.localScale;
        return string.Format("t {0:0.00} player ({1:0.00}, {2:0.00}) {3} {4} enemies {5} camera ({6:0.00}, {7:0.00}) minimap {8:0.00} markers {9}",
            Time.time, player.x, player.y, character.hpText.text, character.ammoText.text, Object.FindObjectsOfType<Enemy>().Length,
            view.x, view.y, minimap.x, Object.FindObjectsOfType<CirclePlayerDisabler>().Count(m => m.GetComponent<SpriteRenderer>().enabled));
    }
}
