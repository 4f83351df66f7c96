/*
 * Switches a tile between a passable door and a solid wall. The door object and its trigger
 * collider turn on together while the wall turns off.
 */
using UnityEngine;

public class DoorTile : Tile {
    public GameObject m_door;
    [SerializeField]
    private GameObject m_wall;
    [SerializeField]
    private BoxCollider2D m_triggerCollider;

    public void ActiveDoor(bool hasDoor) {
        m_door.SetActive(hasDoor);
        m_wall.SetActive(!hasDoor);
        m_triggerCollider.enabled = hasDoor;
    }
}
