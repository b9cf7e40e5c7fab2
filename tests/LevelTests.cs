/*
 * Checks the generated level and the pathing built on it. Tiles sit 2 units apart, so Cells turns
 * each tagged object's position into a grid cell by halving and rounding: a tile at (6, -2)
 * becomes cell (3, -1). The tests compare these cell sets with the graph AstarPath scanned and
 * with MapManager's own grid walk. The last test runs Program.Main on captured console input and
 * output.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static HashSet<(int, int)> Cells(string tag)
    {
        return new HashSet<(int, int)>(GameObject.FindGameObjectsWithTag(tag)
            .Select(t => ((int)System.Math.Round(t.transform.position.x / 2), (int)System.Math.Round(t.transform.position.y / 2))));
    }

    [Fact]
    public void SameSeedBuildsSameConnectedLevelInsideWallRingWithPlayerOnFloor()
    {
        // Building and drawing seed 7 twice must give the same level, and seed 8 must give a
        // different one.
        GameScene.Build(7);
        string level = GameScene.Draw();
        GameScene.Build(7);
        Assert.Equal(level, GameScene.Draw());
        GameScene.Build(8);
        Assert.NotEqual(level, GameScene.Draw());

        HashSet<(int, int)> walls = Cells("Wall"), floor = Cells("Ground");
        // Cells -1 and 50 form a wall ring around cells 0 to 49 on every side.
        for (int i = -1; i <= 50; i++)
        {
            Assert.Subset(walls, new HashSet<(int, int)> { (i, -1), (i, 50), (-1, i), (50, i) });
        }
        // With the ring included, the wall and floor sets together must count 52 by 52 = 2704
        // cells.
        Assert.Equal(52 * 52, walls.Count + floor.Count);
        // A breadth-first flood runs over the four neighbours of one floor cell. Reaching every
        // floor cell means the floor is one connected piece.
        Queue<(int, int)> open = new Queue<(int, int)>(new[] { floor.First() });
        HashSet<(int, int)> reached = new HashSet<(int, int)>(open);
        while (open.Count > 0)
        {
            (int r, int c) = open.Dequeue();
            foreach ((int, int) next in new[] { (r - 1, c), (r + 1, c), (r, c - 1), (r, c + 1) })
            {
                if (floor.Contains(next) && reached.Add(next))
                {
                    open.Enqueue(next);
                }
            }
        }
        Assert.Equal(floor.Count, reached.Count);
        Vector3 player = Game.Player.transform.position;
        // The player must stand within one unit, in x and in y, of some ground tile's centre.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Ground"), t => System.Math.Abs(t.transform.position.x - player.x) <= 1 && System.Math.Abs(t.transform.position.y - player.y) <= 1);
    }

    [Fact]
    public void EnemiesSpawnWorthTenPointsOutOfPlayersSight()
    {
        for (int seed = 1; seed <= 8; seed++)
        {
            GameScene.Build(seed);
            // For each of seeds 1 to 8, enemy points must add up to between 10 and 13.
            Assert.InRange(Game.Enemies.Sum(e => e.pointValue), 10, 10 + 4 - 1);
            // Each enemy must start with a wall on the straight line to the player.
            Assert.All(Game.Enemies, e => Assert.True(Game.WallBetween(e.transform.position, Game.Player.transform.position)));
        }
    }

    // An enemy that saw the player, and lost sight of it, walks the scanned graph around the walls
    // until it sees the player again.
    [Fact]
    public void GraphIsFittedToLevelAndEnemyWalksAroundWallsToLastSeenSpot()
    {
        GameScene.Build(7);
        GridGraph graph = (GridGraph)AstarPath.active.data.graphs[0];
        // The level spans x and y from -3 (cell -1 at -2, minus 1) to 101 (cell 50 at 100, plus
        // 1). So the graph's centre is (-3 + 101) / 2 = 49 on both axes.
        Assert.Equal(new Vector3(49, 49, 0), graph.center);

        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        enemy.force = 0;
        Vector3 start = player.transform.position;
        // One frame next to the enemy lets it see the player; then the player goes back to start,
        // behind the walls.
        player.transform.position = enemy.transform.position + new Vector3(.5f, 0, 0);
        Game.Frames(1);
        player.transform.position = start;
        Vector3 from = enemy.transform.position;
        // Physics2D.Step moves bodies by their velocity without stopping them at walls. So this
        // per-frame check of the enemy's position is what shows it walks the graph around them.
        Bounds[] walls = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.CompareTag("Wall")).Select(c => c.bounds).ToArray();
        int frames = 0;
        // The post-increment caps the walk at 4000 frames. The loop ends once the enemy has a
        // clear line to start.
        while (Game.WallBetween(enemy.transform.position, start) && frames++ < 4000)
        {
            Game.Frames(1);
            Assert.DoesNotContain(walls, w => w.Contains(enemy.transform.position));
        }
        Assert.False(Game.WallBetween(enemy.transform.position, start));
        // The enemy must have moved more than 4 units, so it won sight by walking.
        Assert.True(Vector2.Distance(from, enemy.transform.position) > 4);
    }

    [Fact]
    public void FindPathWalksFloorTowardEndAndStopsAtDeadEnd()
    {
        GameScene.Build(7);
        MapManager map = Game.Map;
        // Game to grid coordinates halves and rounds: 5.9 / 2 = 2.95 gives 3, and 3.1 / 2 = 1.55
        // gives 2. Grid to game coordinates doubles.
        Assert.Equal(new Vector2(3, 2), map.ConvertFromGameCoords(new Vector2(5.9f, 3.1f)));
        Assert.Equal(new Vector2(4, 2), map.ConvertToGameCoords(new Vector2(2, 1)));

        HashSet<(int, int)> floor = Cells("Ground");
        Vector2 start = map.ConvertFromGameCoords(Game.Player.transform.position);
        int reached = 0, stuck = 0;
        // Every tenth floor cell, in the set's order, is used as an end.
        foreach ((int r, int c) in floor.Where((cell, i) => i % 10 == 0))
        {
            List<Vector2> path = map.FindPath(start, new Vector2(r, c)).Cast<Vector2>().ToList();
            Assert.Equal(start, path[0]);
            for (int i = 1; i < path.Count; i++)
            {
                // Each step goes to a four-neighbour cell exactly 1 away and stays on floor.
                Assert.Equal(1, Vector2.Distance(path[i - 1], path[i]));
                Assert.Contains(((int)path[i].x, (int)path[i].y), floor);
            }
            Vector2 last = path[^1];
            if (last.Equals(new Vector2(r, c)))
            {
                reached++;
                continue;
            }
            // A walk that stops short must be at a dead end, where every floor neighbour of its
            // last cell is already on the path.
            stuck++;
            Assert.All(new[] { new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, 1), new Vector2(0, -1) },
                d => Assert.True(!floor.Contains(((int)(last + d).x, (int)(last + d).y)) || path.Contains(last + d)));
        }
        // Both outcomes must occur among the sampled ends.
        Assert.True(reached > 0 && stuck > 0);
    }

    [Fact]
    public void StartPrintsLevelAndStatusFollowingInput()
    {
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // The single input line is 10 frames with the horizontal axis at 1 and the mouse at (800,
        // 250).
        System.Console.SetIn(new StringReader("10 1 0 800 250\n"));
        Program.Main(new[] { "7" });
        // Restores a real standard output for the tests that follow.
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        string[] lines = output.ToString().Split('\n');
        string[] status = lines.Where(l => l.StartsWith("t ")).ToArray();
        // Split leaves one empty string after the last newline. The rest is two blocks, each 52
        // map rows followed by a status line.
        Assert.Equal(2 * (52 + 1), lines.Length - 1);
        // Before the first frame the Hp and Ammo texts are blank, which leaves three spaces. After
        // 10 frames of 0.02 s, the player has moved 1 unit to the right.
        Assert.Equal("t 0.00 player (28.00, 79.00)   enemies 3 camera (0.00, 0.00) minimap 1.00 markers 3", status[0]);
        Assert.StartsWith("t 0.20 player (29.00, 79.00) Hp: 1000 Ammo: 100 enemies 3", status[1]);
        Assert.Equal(GameScene.Draw(), string.Join("\n", lines.Skip(53).Take(52)));
    }
}
