/*
 * Empty MonoBehaviour with no fields or callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
}
