// Stand-in for the A* Pathfinding Project's AIPath: while canSearch it finds a path to target on
// the first graph, again every half second; while canMove it walks that path at a fixed speed.
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class AIPath : MonoBehaviour
{
    const float Speed = 3;
    public Transform target;
    public bool canMove = true;
    public bool canSearch = true;
    float nextSearch;
    List<Vector3> path = new List<Vector3>();

    void Update()
    {
        if (canSearch && target != null && Time.time >= nextSearch)
        {
            nextSearch = Time.time + .5f;
            path = ((GridGraph)AstarPath.active.data.graphs[0]).FindPath(transform.position, target.position);
        }
        if (canMove && path.Count > 0)
        {
            Vector3 toNext = path[0] - transform.position;
            float step = Speed * Time.deltaTime;
            if (toNext.magnitude <= step)
            {
                transform.position = path[0];
                path.RemoveAt(0);
            }
            else
            {
                transform.position += toNext.normalized * step;
            }
        }
    }
}
