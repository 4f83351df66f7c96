/*
 * Shows one of two objects at a time: true shows m_on, false shows m_off.
 */
using UnityEngine;

public class ToggleSprite : MonoBehaviour
{
	[SerializeField]
	private GameObject m_on;
	[SerializeField]
	private GameObject m_off;

	public void ActiveUnit(bool on)
	{
		m_on.SetActive(on);
		m_off.SetActive(!on);
	}
}
