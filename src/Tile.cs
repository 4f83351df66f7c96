/*
 * Public references to a tile's game object, transform and sprite renderer, which room generation
 * uses.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
	public GameObject GameObject;
	public Transform Transform;
	public SpriteRenderer SpriteRenderer;
}
