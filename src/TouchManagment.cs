/*
 * Names nine screen regions and holds one hit's index, distance and name.
 */
using UnityEngine;

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight,
}

struct casthit{
	public int index;
	public float distance;
	public string name;	
}
