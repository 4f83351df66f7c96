/*
 * Toggles the settings panel, keeping its open state in panelIsOpened rather than reading it from
 * the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
	public GameObject panel;
	public bool panelIsOpened = false;
	
	public void OpenSettings(){
		panelIsOpened = !panelIsOpened;
		panel.SetActive(panelIsOpened);
	}
}
