/*
 * Component that stores two public integer position values on a game object.
 */
using UnityEngine;

public class RoomInfo : MonoBehaviour 
{
	public int xPos, yPos;
}
