/*
 * Plans movement paths on the 2D map. gotoPoint turns both points into cells and moves an
 * unwalkable destination to the nearest walkable cell. It then asks the shared NavMeshAgent2D for
 * a path, and calcPath resamples that path so neighbouring points are at most one cell width
 * apart. init must run before gotoPoint, because nav is created only there. canMove gathers the
 * global checks that block player movement.
 */
using UnityEngine;
using System.Collections;
using System;

namespace AssemblyCSharp
{
    internal class MoveUtil
    {
        private static NavMeshAgent2D nav;

        /// <summary>
        /// Returns null when start and end are exactly equal or no path is found; otherwise returns
        /// a list of Vector2 pixel points.
        /// </summary>
        public static ArrayList gotoPoint(Vector2 stPoint, Vector2 endPoint)
        {
            Vector2 startPoint = stPoint;
            Vector2 startCell = MapUtil.getCellPoint(startPoint.x, startPoint.y);
            Vector2 endCell = MapUtil.getCellPoint(endPoint.x, endPoint.y);

            if (stPoint.x == endPoint.x && stPoint.y == endPoint.y)
                return null;

            // Cell values below WALK_MIN_VALUE are not walkable, so the target moves to the pixel
            // point of the nearest walkable cell.
            if (MapUtil.getPointValue((int)endCell.x, (int)endCell.y) < MapNodeType.WALK_MIN_VALUE)
            {
                endCell = MapUtil.getNearest(startCell, endCell);
                endPoint = MapUtil.getPixelPoint(endCell.x, endCell.y);
            }

            ArrayList paths = getPath(startPoint, endPoint);

            if (paths == null)
            {
                return null;
            }

            paths = calcPath(paths);

            return paths;
        }

        /// <summary>
        /// A segment longer than cellWidth becomes ceil(distance / cellWidth) evenly spaced points,
        /// starting at its first point. A shorter segment keeps only its first point. With
        /// cellWidth 40 and a segment of 100, length is 3 and points fall at 0, 40 and 80 along it.
        /// </summary>
        private static ArrayList calcPath(ArrayList paths)
        {
            ArrayList arr = new ArrayList();
            int len = paths.Count;

            for (int i = 0; i < len - 1; i++)
            {
                // Distance is truncated to int, so a 40.9 segment with cellWidth 40 counts as 40
                // and is not split.
                int distance = (int)Vector2.Distance((Vector2)paths[i], (Vector2)paths[i + 1]);
                if (distance > MapConfig.cellWidth)
                {

                    double cc = distance / (double)MapConfig.cellWidth;
                    int length = (int)Math.Ceiling(cc);

                    float xx = (float)MapConfig.cellWidth / distance * (((Vector2)paths[i + 1]).x - ((Vector2)paths[i]).x);
                    float yy = (float)MapConfig.cellWidth / distance * (((Vector2)paths[i + 1]).y - ((Vector2)paths[i]).y);

                    for (int j = 0; j < length; j++)
                    {
                        Vector2 vec = new Vector2();
                        vec.x = ((Vector2)paths[i]).x + xx * j;

                        vec.y = ((Vector2)paths[i]).y + yy * j;

                        arr.Add(vec);
                    }

                }
                else
                {
                    Vector2 vec = new Vector2();
                    vec.x = (((Vector2)paths[i])).x;

                    vec.y = (((Vector2)paths[i])).y;

                    arr.Add(vec);
                }
            }

            // The loop never adds the last path point, so it is added here unless it equals the
            // last point already added. A one-point path becomes just that point.
            if (len > 0 && (arr.Count == 0 || ((Vector2)arr[arr.Count - 1]).x != ((Vector2)paths[len - 1]).x || ((Vector2)arr[arr.Count - 1]).y != ((Vector2)paths[len - 1]).y))
            {
                Vector2 vec = new Vector2();
                vec.x = (((Vector2)paths[len - 1])).x;

                vec.y = (((Vector2)paths[len - 1])).y;

                arr.Add(vec);
            }

            return arr;
        }

        private static ArrayList getPath(Vector2 startPoint, Vector2 endPoint)
        {
            return nav.FindPath(startPoint, endPoint);
        }

        public static bool canMove()
        {
            if (GlobalVar.player == null)
                return false;
            if (GlobalVar.isJumping || GlobalVar.isMovingCam)
                return false;

            if (ThingUtil.isWatchStatue)
                return false;

            return GlobalVar.player.CanMove();
        }

        public static void init()
        {
            nav = new NavMeshAgent2D(Model.getInstance().cellV, MapConfig.width, MapConfig.height, 100, 100);
        }
    }
}
