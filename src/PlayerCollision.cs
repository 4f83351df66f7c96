/*
 * Moves the local player's camera between rooms on a grid of 16 by 9 world units. When the player
 * touches a door trigger tagged Up, Down, Left or Right, the room index changes and the player is
 * teleported to the opposite spawn point of the new room. The camera then slides one room over
 * while movement is blocked. The room index comes from the camera's position when the local player
 * starts, and every transition after that updates it by one step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class PlayerCollision : NetworkBehaviour {
    /// <summary>
    /// Camera slide speed in world units per second.
    /// </summary>
    private const float TRANSITION_SPEED = 15;
    private GameObject camera;
    /// <summary>
    /// Room size in world units.
    /// </summary>
    private float horizontalMovement = 16;
    private float verticalMovement = 9;
    public PlayerController playerController;
    private Vector2 actualRoom;
    private Vector3 initCameraPosition;
    void OnTriggerEnter2D(Collider2D other) {
        // Only the owning client moves its camera; collisions of remote player copies are ignored.
        if (isLocalPlayer) {
            // The coroutine is started by name, so renaming MoveCamera stops transitions.
            StartCoroutine("MoveCamera", other);


        }
    }
    void Awake() {
        // Cached in Awake so that OnStartLocalPlayer can already use the camera.
        camera = Camera.main.gameObject;
    }
    public override void OnStartLocalPlayer() {
        base.OnStartLocalPlayer();
        // The z offset of -10 keeps the camera in front of the 2D scene.
        camera.transform.position = PlayerController.Instance.transform.position + new Vector3(0, 0, -10);
        // The camera position is turned into a room index; a camera at (32, 9) gives room (2, 1).
        actualRoom = new Vector2(camera.transform.position.x / horizontalMovement, camera.transform.position.y / verticalMovement);
        initCameraPosition = camera.transform.position;
    }
    /// <summary>
    /// The tag of the touched trigger decides the direction. Player input is blocked while the
    /// camera slides one room width or height, then restored. Any other tag does nothing.
    /// </summary>
    IEnumerator MoveCamera(Collider2D other) {
        WaitForEndOfFrame endFrame = new WaitForEndOfFrame();
        float targetPosition = 0;
        switch (other.tag) {
            case "Up":
                targetPosition = camera.transform.position.y + verticalMovement;
                playerController.canMove = false;
                actualRoom = new Vector2(actualRoom.x, actualRoom.y + 1);
                // Entering upward places the player at the new room's lower entrance; rooms are
                // indexed as m_rooms[x][y], and the float index is cast to int.
                this.transform.position = Dungeon.Instance.m_rooms[(int)actualRoom.x][(int)actualRoom.y].downSpawn.position;
                // At 60 frames per second each step is about 0.25 units, so a 9 unit slide takes
                // about 36 frames.
                while (camera.transform.position.y < targetPosition) {
                    camera.transform.Translate(Vector3.up * Time.deltaTime * TRANSITION_SPEED);
                    // The last step overshoots, so the camera snaps exactly onto the target and
                    // stays on the room grid.
                    if (camera.transform.position.y > targetPosition) {
                        camera.transform.position = new Vector3(camera.transform.position.x, targetPosition, camera.transform.position.z);
                        playerController.canMove = true;
                        break;
                    } else {
                        yield return endFrame;
                    }
                }
                // Movement is restored here as well, for when the loop ends without entering the
                // snap branch.
                playerController.canMove = true;
                break;
            case "Down":
                targetPosition = camera.transform.position.y - verticalMovement;
                playerController.canMove = false;
                actualRoom = new Vector2(actualRoom.x, actualRoom.y - 1);
                // Going down places the player at the new room's upper entrance.
                this.transform.position = Dungeon.Instance.m_rooms[(int)actualRoom.x][(int)actualRoom.y].upSpawn.position;
                while (camera.transform.position.y > targetPosition) {
                    camera.transform.Translate(Vector3.down * Time.deltaTime * TRANSITION_SPEED);
                    if (camera.transform.position.y < targetPosition) {
                        camera.transform.position = new Vector3(camera.transform.position.x, targetPosition, camera.transform.position.z);
                        playerController.canMove = true;
                        break;
                    } else {
                        yield return endFrame;
                    }
                }
                playerController.canMove = true;
                break;
            case "Left":
                playerController.canMove = false;
                targetPosition = camera.transform.position.x - horizontalMovement;
                actualRoom = new Vector2(actualRoom.x - 1, actualRoom.y);
                // Going left places the player at the right-hand entrance of the new room.
                this.transform.position = Dungeon.Instance.m_rooms[(int)actualRoom.x][(int)actualRoom.y].rightSpawn.position;
                while (camera.transform.position.x > targetPosition) {
                    camera.transform.Translate(Vector3.left * Time.deltaTime * TRANSITION_SPEED);
                    if (camera.transform.position.x < targetPosition) {
                        camera.transform.position = new Vector3(targetPosition, camera.transform.position.y, camera.transform.position.z);
                        playerController.canMove = true;
                        break;
                    } else {
                        yield return endFrame;
                    }
                }
                playerController.canMove = true;
                break;
            case "Right":
                //GoRight
                playerController.canMove = false;
                targetPosition = camera.transform.position.x + horizontalMovement;
                actualRoom = new Vector2(actualRoom.x + 1, actualRoom.y);
                // Going right places the player at the left-hand entrance of the new room.
                this.transform.position = Dungeon.Instance.m_rooms[(int)actualRoom.x][(int)actualRoom.y].leftSpawn.position;
                while (camera.transform.position.x < targetPosition) {
                    camera.transform.Translate(Vector3.right * Time.deltaTime * TRANSITION_SPEED);
                    if (camera.transform.position.x > targetPosition) {
                        camera.transform.position = new Vector3(targetPosition, camera.transform.position.y, camera.transform.position.z);
                        playerController.canMove = true;
                        break;
                    } else {
                        yield return endFrame;
                    }
                }
                playerController.canMove = true;
                break;
            // Triggers with any other tag leave the room, player and camera unchanged.
            default:
                break;
        }

    }
}
