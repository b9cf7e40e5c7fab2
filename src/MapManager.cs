/*
 * Builds a random tile map on an integer grid, turns it into wall and floor objects, then sets up
 * pathfinding, the minimap and enemies from it. Awake seeds Random, then MakeLevel places
 * separated rectangular rooms (code 1), grows winding corridors between them (code 2), marks door
 * candidates (code 3), and floods outward from random rooms through chosen doors to turn reachable
 * cells into pathway (code 4). Unreached corridors and unused doors go back to 0, dead ends are
 * trimmed toward pathwaysLeft, and a map whose pathway is not one connected region is rebuilt. The
 * finished grid is kept in map, which FindPath walks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/* --------------------------------------
 * Script: 	MapManager.cs
 * Purpose: Generates arrangements of floors and walls 
 * 			that utimately forms a randmly generated map
 * 			for the player to explore
 * -------------------------------------- */
public class MapManager : MonoBehaviour
{
    public GameObject floorTile;
    public GameObject wallTile;
    public int seed;                                 // if you want to recreate maps using a specific seed
    public bool useRandomSeed;                       // used when you want to generate maps
    /// <summary>
    /// World spacing between adjacent cells, set in Awake; every grid-to-world conversion
    /// multiplies by it.
    /// </summary>
    private float distance;

    /* grid_width and grid_length are the x and y lengths 
     * of the array used to simulate the game's map */
    public int numAttempts = 200;
    /// <summary>
    /// Number of rows, the first array index, which becomes world x; grid_width counts columns,
    /// which become world y.
    /// </summary>
    public int grid_length = 50;
    public int grid_width = 50;
    /// <summary>
    /// Target count of corridor pathway cells after dead-end trimming; trimming stops early when no
    /// dead end is left.
    /// </summary>
    public int pathwaysLeft = 250;
    /// <summary>
    /// Room sides are drawn from min_room_size to max_room_size inclusive.
    /// </summary>
    public int min_room_size = 5;
    public int max_room_size = 10;
    public Enemy[] enemyTypes;

    /// <summary>
    /// Grid kept from MakeLevel; FindPath treats only cells equal to 4 as walkable.
    /// </summary>
    private int[,] map;

    /* ------------------------------------------------
     * FUNCTION:    Awake()
     * DESCRIPTION: Declares variables and makes the 
     * 				map level upon game start
     * ------------------------------------------------ */
    private void Awake()
    {
        if (useRandomSeed)
        {
            seed = Random.Range(int.MinValue, int.MaxValue);
        }
        // Seeding here makes the whole level reproducible from seed, including any rebuilds and
        // the enemy placement that follows.
        Random.InitState(seed);
        // Must be set before MakeLevel, which uses it to place tiles and the player.
        distance = (wallTile.GetComponent<BoxCollider2D>().size.x) * wallTile.transform.localScale.x;
        map = MakeLevel();

        // Runs after MakeLevel so the graph scan sees the instantiated tiles.
        ConfigureAStarGraphs();
        ConfigureMinimap();

        CreateEnemies(10);
    }

    /* ----------------------------------------------
     * FUNCTION: 	MakeLevel()
     * DESCRIPTION:	generates the environment of 
     * 				the level with rules of placing
     * 				different elements of the scene,
     * 				like the walls, floors, and doors.
     * ---------------------------------------------- */
    public int[,] MakeLevel()
    {
        int[,] testArray = new int[grid_length, grid_width];
        // Each entry is a Vector2[2]: start cell (row, col) and size (length in rows, width in
        // columns).
        ArrayList rooms = new ArrayList();

        /* populate grid with rooms */
        for (int c = 0; c < numAttempts; c++)
        {
            // Integer Random.Range excludes its upper bound, hence the + 1.
            int width = Random.Range(min_room_size, max_room_size + 1);
            int length = Random.Range(min_room_size, max_room_size + 1);
            int row_start = Random.Range(0, grid_length);
            int col_start = Random.Range(0, grid_width);

            bool foundRoomSpace = true;
            // Cells are marked on a copy so a rejected attempt leaves testArray unchanged; the
            // checks read testArray, so the room's own new cells never block it.
            int[,] backupTestArray = (int[,]) testArray.Clone();

            for (int row = row_start; row < row_start + length; row++)
            {
                for (int col = col_start; col < col_start + width; col++)
                {
                    /* out of bounds */
                    if (row >= grid_length || col >= grid_width) 
                    {
                        foundRoomSpace = false;
                        break;

                    }

                    /* space taken, or adjacent spaces are too small */
                    if(testArray[row, col] > 0 || FindAdjacentNumbersCount(new Vector2(row, col), testArray, 0, true) < 4)
                    {
                        foundRoomSpace = false;
                        break;
                    }
                    backupTestArray[row,col] = 1;
                    
                }

                if (foundRoomSpace == false)
                    break;
            }

            if (foundRoomSpace == true)
            {
                /* add room */
                testArray = backupTestArray;
                Vector2[] arr = new Vector2[2];
                arr[0] = new Vector2(row_start, col_start);
                arr[1] = new Vector2(length, width);
                rooms.Add(arr);
            }
        }

        /* find potential wall positions */
        int wallNum = 0;
        for (int row = 0; row < grid_length; row++)
        {
            for (int col = 0; col < grid_width; col++)
            {
                if (testArray[row, col] == 0)
                {
                    // A fully isolated empty cell seeds a new corridor; RandomFloodFill returns
                    // the running count of code-2 cells.
                    if (FindAdjacentNumbersCount(new Vector2(row, col), testArray, 0, true) == 4)
                    {
                        testArray[row, col] = 2;
                        wallNum = RandomFloodFill(new Vector2(row, col), testArray, wallNum + 1);
                    }
                }
            }
        }

        /* turns wallpieces with 1 connected floor and in 
         * between of 2 other wall pieces into door locations */
        for (int row = 0; row < grid_length; row++)
        {
            for (int col = 0; col < grid_width; col++)
            {
                Vector2 curr_loc = new Vector2(row, col);
                if (testArray[row, col] == 0)
                {
                    // Edges do not count here: a cell becomes a door candidate between exactly one
                    // room cell and one corridor cell, or between two room cells one gap apart.
                    if (FindAdjacentNumbersCount(curr_loc, testArray, 1, false) == 1 && FindAdjacentNumbersCount(curr_loc, testArray, 2, false) == 1)
                    {
                        testArray[row, col] = 3;
                    }
                    else if (FindAdjacentNumbersCount(curr_loc, testArray, 1, false) == 2)
                    {
                        testArray[row, col] = 3;
                    }
                }
            }
        }

        /* creates a random pathway of doors to travel through the map */
        ArrayList unconnectedRooms = TrimRooms(testArray, rooms);
        bool first = true;

        // Each pass starts a new pathway region from a random room whose start cell is not yet
        // pathway.
        while (unconnectedRooms.Count > 0)
        {
            Vector2[] room = (Vector2[])unconnectedRooms[Random.Range(0, unconnectedRooms.Count)];
            // The player spawns at the centre of the first chosen room: start (10, 4), size (6, 8)
            // gives cell (13, 8), then scaled by distance.
            if (first)
                GameObject.FindGameObjectWithTag("Player").transform.position = new Vector2((room[0].x + (room[1].x / 2)) * distance, (room[0].y + (room[1].y / 2)) * distance);
            first = false;
            // Turns the whole room into pathway; its start cell is reached back through its
            // neighbours.
            SpreadColor(room[0], testArray);
            ArrayList doors = FindDoors(room, testArray);
            // One random door on the room's outline is opened and the flood carries on into
            // whatever lies beyond it.
            Vector2 currDoor = (Vector2)doors[Random.Range(0, doors.Count)];
            testArray[(int)currDoor.x, (int)currDoor.y] = 4;
            SpreadColor(currDoor, testArray);
            int p = 0;
            // Keeps opening doors until no room cell remains; ChooseRandomDoor can do nothing when
            // no door touches the pathway, so p caps the loop at 10001 calls.
            while(GetAllOfType(testArray, 1).Count > 0)
            {
                p++;
                ChooseRandomDoor(testArray);
                if (p > 10000)
                    break;
            }
            // Rooms still not reached start another region on the next pass.
            unconnectedRooms = TrimRooms(testArray, rooms);
        }

        /* clears excess walls and unused door spots */
        for (int row = 0; row < testArray.GetLength(0); row++)
        {
            for (int col = 0; col < testArray.GetLength(1); col++)
            {
                // Unreached corridor cells and unopened doors become empty, which renders as wall;
                // wallNum is left counting only corridor cells that joined the pathway, e.g. 300
                // grown with 40 unreached leaves 260.
                if (testArray[row, col] == 2 || testArray[row, col] == 3)
                {
                    if (testArray[row, col] == 2)
                        wallNum--;
                    testArray[row, col] = 0;
                }

            }
        }

        bool meetsPathwayRequirement = true;

        // Trims dead ends until wallNum reaches pathwaysLeft or a full scan removes nothing; with
        // 260 and a target of 250, ten tip cells go.
        while (wallNum > pathwaysLeft && meetsPathwayRequirement != false)
        {
            meetsPathwayRequirement = false;
            for (int row = 0; row < grid_length; row++)
            {
                for (int col = 0; col < grid_width; col++)
                {
                    // A pathway cell with three or more empty or off-grid neighbours is a dead-end
                    // tip; clearing it in place can expose the next tip later in the same scan.
                    if (testArray[row, col] == 4 && FindAdjacentNumbersCount(new Vector2(row, col), testArray, 0, true) >= 3)
                    {
                        testArray[row, col] = 0;
                        wallNum--;
                        meetsPathwayRequirement = true;
                    }
                    if (wallNum == pathwaysLeft)
                        break;

                }
                if (wallNum == pathwaysLeft)
                    break;
            }
        }

        // A rejected map is replaced by a recursive call, which creates the in-game tiles itself
        // and whose grid becomes this call's result.
        if (IsValidMap(testArray))
            CreateMapInGame(testArray);
        else
            testArray = MakeLevel();

        return testArray;
    }

    /// <summary>
    /// Returns true only when pathway cells exist and all are four-connected to the first one in
    /// row-major order.
    /// </summary>
    private bool IsValidMap(int[,] tileMap)
    {
        ArrayList doors = GetAllOfType(tileMap, 4);
        if (doors.Count == 0)
        {
            return false;
        }

        Vector2 doorLoc = (Vector2)doors[0];
        
        // IsValidFromLoc erases the cells it visits, so it works on a copy.
        int[,] clonedMap = (int[,])tileMap.Clone();

        return IsValidFromLoc(doorLoc, clonedMap);
    }

    /// <summary>
    /// Depth-first erase: clears loc, then recurses into the pathway neighbours found beforehand.
    /// The recursive results are ignored; the answer is whether any code-4 cell survives.
    /// </summary>
    private bool IsValidFromLoc(Vector2 loc, int[,] tileMap)
    {
        if (GetAllOfType(tileMap, 4).Count == 0)
            return true;

        ArrayList nextDoors = FindAdjacentNumbers(loc, tileMap, 4);

        tileMap[(int)loc.x, (int)loc.y] = 0;

        if (nextDoors.Count == 0)
        {
            return GetAllOfType(tileMap, 4).Count == 0;
        }

        foreach (Vector2 door in nextDoors)
        {
            IsValidFromLoc(door, tileMap);
        }

        return GetAllOfType(tileMap, 4).Count == 0;
    }

    /// <summary>
    /// A room is reached as a whole by SpreadColor, so its start cell being pathway stands for the
    /// whole room.
    /// </summary>
    private ArrayList TrimRooms(int[,] tileMap, ArrayList rooms)
    {
        ArrayList trimmedRooms = (ArrayList)rooms.Clone();
        foreach (Vector2[] room in rooms)
        {
            if (tileMap[(int)room[0].x, (int)room[0].y] == 4)
            {
                trimmedRooms.Remove(room);
            }
        }
        return trimmedRooms;
    }

    /* ------------------------------------------------
     * FUNCTION:    ChooseRandomDoor(int[,] tileMap)
     * DESCRIPTION: Makes the level expand in random 
     * 				directions
     * ------------------------------------------------ */
    private void ChooseRandomDoor(int[,] tileMap)
    {
        ArrayList possibleDoors = GetAllOfType(tileMap, 3);
        ArrayList trimmedDoors = (ArrayList)possibleDoors.Clone();
        foreach (Vector2 door in possibleDoors)
        {
            // Keeps only a candidate that joins the pathway to a room or corridor not yet joined.
            if (FindAdjacentNumbersCount(door, tileMap, 1, false) + FindAdjacentNumbersCount(door, tileMap, 2, false) == 0 || FindAdjacentNumbersCount(door, tileMap, 4, false) == 0)
            {
                trimmedDoors.Remove(door);
            }
        }

        possibleDoors = trimmedDoors;

        // With no usable candidate while room cells remain, this call changes nothing.
        if (possibleDoors.Count == 0 && GetAllOfType(tileMap, 1).Count > 0)
        {
            return;
        }
        // Opens one usable candidate at random and floods the pathway through it.
        int pos = Random.Range(0, possibleDoors.Count);
        tileMap[(int)((Vector2)possibleDoors[pos]).x, (int)((Vector2)possibleDoors[pos]).y] = 4;
        SpreadColor((Vector2)possibleDoors[pos], tileMap);
    }

    /// <summary>
    /// Scans in row-major order, so the first entry is the lowest row, then lowest column.
    /// </summary>
    private ArrayList GetAllOfType(int[,] tileMap, int type)
    {
        ArrayList vectors = new ArrayList();
        for (int row = 0; row < tileMap.GetLength(0); row++)
        {
            for (int col = 0; col < tileMap.GetLength(1); col++)
            {
                if (tileMap[row,col] == type)
                {
                    vectors.Add(new Vector2(row, col));
                }
            }
        }
        return vectors;
    }

    /* ------------------------------------------------
     * FUNCTION:    SpreadColor(Vector2 location, int[,] tileMap)
     * DESCRIPTION: Turns connected room and wall spaces
     *              into pathway spaces
     * ------------------------------------------------ */
    private void SpreadColor(Vector2 location, int[,] tileMap)
    {
        // Every room or corridor cell four-connected to location becomes pathway; each cell is set
        // to 4 before recursing, so none is visited twice. location itself is left unchanged.
        foreach (Vector2 adjNums in FindAdjacentNumbers(location, tileMap, 1))
        {
            tileMap[(int)adjNums.x, (int)adjNums.y] = 4;
            SpreadColor(adjNums, tileMap); // recursion to do all if possible
        }
        foreach (Vector2 adjNums in FindAdjacentNumbers(location, tileMap, 2))
        {
            tileMap[(int)adjNums.x, (int)adjNums.y] = 4;
            SpreadColor(adjNums, tileMap);
        }
    }

    /* ------------------------------------------------
     * FUNCTION:    FindAdjacentNumbers(Vector2 location, 
     *                                  int[,] tileMap, int type)
     * DESCRIPTION: returns all spaces of the given type that 
     *              are next to the space of the passed in location.
     * ------------------------------------------------ */
    private ArrayList FindAdjacentNumbers(Vector2 location, int[,] tileMap, int type)
    {
        ArrayList adjNums = new ArrayList();
        int x = (int)location.x;
        int y = (int)location.y;
        if (x < 0 || y < 0 || x >= tileMap.GetLength(0) || y >= tileMap.GetLength(1))
            return new ArrayList();

        if (x - 1 >= 0)
        {
            if (tileMap[x - 1, y] == type)
                adjNums.Add(new Vector2(x - 1, y));
        }
        if (y - 1 >= 0)
        {
            if (tileMap[x, y - 1] == type)
                adjNums.Add(new Vector2(x, y - 1));
        }
        if (x + 1 < tileMap.GetLength(0))
        {
            if (tileMap[x + 1, y] == type)
                adjNums.Add(new Vector2(x + 1, y));
        }
        if (y + 1 < tileMap.GetLength(1))
        {
            if (tileMap[x, y + 1] == type)
                adjNums.Add(new Vector2(x, y + 1));
        }

        return adjNums;
    }

    /// <summary>
    /// Collects door candidates in the strips just outside the room, corners excluded: the rows
    /// above and below across its columns, and the columns left and right across its rows.
    /// </summary>
    private ArrayList FindDoors(Vector2[] room, int[,] tileMap)
    {
        ArrayList doors = new ArrayList();
        int x = (int)room[0].x - 1;
        if (x >= 0)
        {
            for (int y = (int)room[0].y; y < (int)room[0].y + (int)room[1].y; y++)
            {
                if (tileMap[x, y] == 3)
                {
                    doors.Add(new Vector2(x, y));
                }
            }
        }

        x = (int)room[0].x + (int)room[1].x;
        if (x < tileMap.GetLength(0))
        {
            for (int y = (int)room[0].y; y < (int)room[0].y + (int)room[1].y; y++)
            {
                if (tileMap[x, y] == 3)
                {
                    doors.Add(new Vector2(x, y));
                }
            }
        }

        int l = (int)room[0].y - 1;
        if (l >= 0)
        {
            for (int y = (int)room[0].x; y < (int)room[0].x + (int)room[1].x; y++)
            {
                if (tileMap[y, l] == 3)
                {
                    doors.Add(new Vector2(y, l));
                }
            }
        }

        l = (int)room[0].y + (int)room[1].y;
        if (l < tileMap.GetLength(1))
        {
            for (int y = (int)room[0].x; y < (int)room[0].x + (int)room[1].x; y++)
            {
                if (tileMap[y, l] == 3)
                {
                    doors.Add(new Vector2(y, l));
                }
            }
        }
        return doors;
    }

    /// <summary>
    /// Counts orthogonal neighbours equal to type, plus each off-grid side when includeEdges is
    /// set; corner (0, 0) of an empty grid, type 0, gives 4 with edges and 2 without.
    /// </summary>
    private int FindAdjacentNumbersCount(Vector2 location, int[,] tileMap, int type, bool includeEdges)
    {
        int count = 0;
        int x = (int)location.x;
        int y = (int)location.y;

        if ((x - 1 < 0 && includeEdges == true) || (x - 1 >= 0 && tileMap[x - 1, y] == type))
            count++;

        if ((y - 1 < 0 && includeEdges == true) || (y - 1 >= 0 && tileMap[x, y - 1] == type))
            count++;

        if ((x + 1 >= tileMap.GetLength(0) && includeEdges == true) || (x + 1 < tileMap.GetLength(0) && tileMap[x + 1, y] == type))
            count++;

        if ((y + 1 >= tileMap.GetLength(1) && includeEdges == true) || (y + 1 < tileMap.GetLength(1) && tileMap[x, y + 1] == type))
            count++;

        return count;
    }

    /// <summary>
    /// Grows a corridor depth-first: a neighbour qualifies when in the grid, empty, and with
    /// exactly three empty or off-grid neighbours, so it touches only the cell it grew from.
    /// Corridors thus stay one cell wide, loop-free and apart from rooms. Returns wallNum plus one
    /// per cell marked 2.
    /// </summary>
    private int RandomFloodFill(Vector2 location, int[,] tileMap, int wallNum)
    {
        int x = (int)location.x;
        int y = (int)location.y;

        ArrayList possibleLocs = new ArrayList();
        possibleLocs.Add(new Vector2(x - 1, y));
        possibleLocs.Add(new Vector2(x, y - 1));
        possibleLocs.Add(new Vector2(x + 1, y));
        possibleLocs.Add(new Vector2(x, y + 1));

        while (possibleLocs.Count > 0)
        {
            // Candidates are filtered again each round because the recursion may have filled cells
            // around them.
            ArrayList trimmed = (ArrayList)possibleLocs.Clone();
            foreach (Vector2 loc in possibleLocs)
            {
                if (loc.x < 0 || loc.y < 0 || loc.x >= tileMap.GetLength(0) || loc.y >= tileMap.GetLength(1) || tileMap[(int)loc.x, (int)loc.y] > 0 || FindAdjacentNumbersCount(loc, tileMap, 0, true) != 3)
                    trimmed.Remove(loc);

            }

            possibleLocs = trimmed;
            if (possibleLocs.Count == 0)
                return wallNum;

            int index = Random.Range(0, possibleLocs.Count);
            Vector2 selectedLoc = (Vector2)possibleLocs[index];
            tileMap[(int)selectedLoc.x, (int)selectedLoc.y] = 2;

            wallNum = RandomFloodFill(selectedLoc, tileMap, wallNum + 1);
            possibleLocs.Remove(selectedLoc);
        }

        return wallNum;
    }

    /* ------------------------------------------------
     * FUNCTION:    CreateMapInGame(int[,] tileMap)
     * DESCRIPTION: Takes the map that was built in the 
     * 				code and translates it to the game.
     * 				It will place the walls and floors 
     * 				in the position they were in the 
     *  			tileMap.
     * ------------------------------------------------ */
    private void CreateMapInGame(int[,] tileMap)
    {
        // Runs one cell past each side so the grid is ringed by walls; empty and off-grid cells
        // get a wall, pathway cells a floor, and cell (row, col) sits at (row, col) times
        // distance.
        for (int row = -1; row < tileMap.GetLength(0) + 1; row++)
        {
            for (int col = -1; col < tileMap.GetLength(1) + 1; col++)
            {
                GameObject newTile = null;
                if (row < 0 || col < 0 || row >= tileMap.GetLength(0) || col >= tileMap.GetLength(1) || tileMap[row, col] == 0)
                {
                    newTile = Instantiate(wallTile,
                        new Vector3(distance * row, distance * col, 0),
                                  Quaternion.Euler(Vector3.zero));
                }
                else if (tileMap[row, col] == 4)
                {
                    newTile = Instantiate(floorTile,
                        new Vector3(distance * row, distance * col, 0),
                                   Quaternion.Euler(Vector3.zero));
                }
                newTile.transform.parent = transform;
                
            }
        }
    }

    public Vector2 ConvertFromGameCoords(Vector2 location)
    {
        // Rounds to the nearest cell, as tiles are centred on it: with distance 2, (5.9, 3.1) gives
        // cell (3, 2).
        return new Vector2(Mathf.Round(location.x / distance), Mathf.Round(location.y / distance));
    }

    /// <summary>
    /// Greedy walk over pathway cells in grid coordinates, not an A* search: each step moves to the
    /// unvisited neighbour nearest end, so the result can stop short of end.
    /// </summary>
    public ArrayList FindPath(Vector2 start, Vector2 end)
    {
        return FindPath(start, end, new ArrayList());
    }

    private ArrayList FindPath(Vector2 start, Vector2 end, ArrayList path)
    {
        path.Add(start);
        if ((int)start.x == (int)end.x && (int)start.y == (int)end.y)
        {
            return path;
        }
        Vector2 min = Vector2.zero;
        float dist = float.MaxValue;

        foreach (Vector2 adj in FindAdjacentNumbers(start, map, 4))
        {
            // At (1, 1) heading to (3, 1), neighbour (2, 1) at distance 1 beats (1, 2) at about
            // 2.24.
            float d = Vector2.Distance(adj, end);
            if (!path.Contains(adj) && d < dist)
            {
                min = adj;
                dist = d;
            }
        }

        // No unvisited pathway neighbour is left, so the partial path is returned.
        if (dist == float.MaxValue)
        {
            return path;
        }
        return FindPath(min, end, path);
    }

    public Vector2 ConvertToGameCoords(Vector2 location)
    {
        // Inverse of ConvertFromGameCoords, without rounding: cell (2, 1) at distance 2 gives
        // (4, 2).
        return location * distance;
    }

    /// <summary>
    /// Fits the first scene graph over the grid and its wall ring, then rescans. Node counts are 2
    /// * distance * (cells + 2) at node size 0.5, so distance 1 and 50 cells give 104 nodes
    /// spanning 52 units.
    /// </summary>
    private void ConfigureAStarGraphs()
    {
        AstarData data = AstarPath.active.data;
        if (data.graphs.Length > 0)
        {
            GridGraph gg = data.graphs[0] as GridGraph;
            gg.SetDimensions((int)((2 * distance) * (grid_length + 2)), (int)((2 * distance) * (grid_width + 2)), 0.5f);
            // Midpoint of the tile centres, which run from 0 to (cells - 1) * distance.
            gg.center = new Vector3(distance * (grid_length - 1) / 2, distance * (grid_width - 1) / 2, 0);
            AstarData.active.Scan();
        }
    }

    private void ConfigureMinimap()
    {
        GameObject.FindGameObjectWithTag("Minimap").GetComponent<Minimap>().ConfigureCamera(distance, grid_length, grid_width);
    }

    /// <summary>
    /// Spawns random enemy types on Ground-tagged objects hidden from the player until their summed
    /// pointValue reaches difficulty; with difficulty 10 and values 3, 4, 4 it stops after three at
    /// 11.
    /// </summary>
    private ArrayList CreateEnemies(float difficulty)
    {
        float score = 0;
        ArrayList enemies = new ArrayList();
        ArrayList spawningLocations = new ArrayList(GameObject.FindGameObjectsWithTag("Ground"));
        Vector3 pos = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Iterates over a copy because spawningLocations is changed inside the loop.
        ArrayList clonedArr = spawningLocations.Clone() as ArrayList;
        /* remove possible spawning locations that the player can see directly */
        foreach (GameObject possibleLocation in clonedArr)
        {
            RaycastHit2D ray = Physics2D.Raycast(possibleLocation.transform.position,
                (pos - possibleLocation.transform.position).normalized,
                Vector2.Distance(pos, possibleLocation.transform.position),
                1 << 9);

            // No hit on layer 9 between the spot and the player means a clear view, so the spot is
            // dropped.
            if (!ray.collider)
                spawningLocations.Remove(possibleLocation);
        }

        while (score < difficulty)
        {
            GameObject loc = (GameObject)spawningLocations[Random.Range(0, spawningLocations.Count)];
            Enemy e = Instantiate(enemyTypes[Random.Range(0, enemyTypes.GetLength(0))], loc.transform.position, loc.transform.rotation);
            score += e.pointValue;
            enemies.Add(e);
        }

        return enemies;
    }
}
