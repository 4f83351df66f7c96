/*
 * Drains two energy from any player whose collider enters this trigger, then destroys itself;
 * colliders without a PlayerController are ignored.
 */
using UnityEngine;

public class AttackController : MonoBehaviour {
    Vector3 _position;
    Vector2 _heading;
    float _range;

    void OnTriggerEnter2D(Collider2D collider) {
        PlayerController p = collider.gameObject.GetComponent<PlayerController>();
        if (p != null) {
            p.TakeEnergy(2);
            // Destroying right after the first hit means one attack object drains a player once.
            Destroy(gameObject);
        }
    }
}
