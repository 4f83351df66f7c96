/*
 * Empty MonoBehaviour; it holds no state and runs no callbacks.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
	
}
