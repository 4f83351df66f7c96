/*
 * Tile that shows its destroyed object and hides its undestroyed one when Destroy is called.
 */
using UnityEngine;

public class TileDestructible : Tile 
{
	[SerializeField]
	private GameObject m_undestroyed;
	[SerializeField]
	private GameObject m_destroyed;

	public void Destroy()
	{
		m_destroyed.SetActive(true);
		m_undestroyed.SetActive(false);
	}

}
