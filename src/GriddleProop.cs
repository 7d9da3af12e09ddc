/*
 * Serializable inspector settings for one group of prop prefabs and their placement.
 */
using UnityEngine;

[System.Serializable] public class GriddleProop
{
	public GameObject prefab;
	public int count;
	public Vector2 anchor;
	public Vector2 margin;
	public Vector2 step;
	public bool isHide;
}
