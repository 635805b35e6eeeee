/*
 * Selection callback that passes a table cell's GameObject and its index.
 */
using UnityEngine;
public delegate void XTableViewCellDidSelectedEventHandler(GameObject obj, int cellIndex);
