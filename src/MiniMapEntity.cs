/*
 * Plain data holder for a minimap icon's sprite, size, rotation, border clamping and linked
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniMapEntity
{
	public Sprite icon;
	public Vector3 upAxis;
	public bool rotateWithObject = true;
	public float rotation = 0;
	public Vector2 size;
	public bool clampInBorder = false;
	public float clampDist = 0;
	public bool showDetails = false;
	public List<GameObject> mapObjects = null;
}
