/*
 * Moves the referenced rigidbody's transform each physics step while canMove is true, 10 units per
 * second for each held W, A, S or D key; opposite keys cancel and perpendicular keys add into a
 * faster diagonal.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{
    public Rigidbody2D rigidbodyComponent;

    public bool canMove = true;

    void FixedUpdate () 
    {
        if(Input.GetKey(KeyCode.W) && canMove == true)
        {
			// Translate shifts the transform directly, relative to its own rotation, rather than
			// setting the rigidbody's velocity.
			rigidbodyComponent.transform.Translate(Vector3.up * Time.fixedDeltaTime * 10);
        }

        if (Input.GetKey(KeyCode.S) && canMove == true)
			rigidbodyComponent.transform.Translate(Vector3.down * Time.fixedDeltaTime * 10);

        if (Input.GetKey(KeyCode.D) && canMove == true)
			rigidbodyComponent.transform.Translate(Vector3.right * Time.fixedDeltaTime * 10);

        if (Input.GetKey(KeyCode.A) && canMove == true)
			rigidbodyComponent.transform.Translate(Vector3.left * Time.fixedDeltaTime * 10);


    }
}
