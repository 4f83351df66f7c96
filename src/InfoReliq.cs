/*
 * Shows the info panel at start and hides it again after five seconds. A tap toggles it at any
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoReliq : MonoBehaviour
{
    public GameObject panel;
    public GameObject text;
    // Use this for initialization
    void Start()
    {
        panel.SetActive(true);
        // Invoke finds the method by its name, so renaming DeactivatePanel stops the timer.
        Invoke("DeactivatePanel", 5.0f);
    }

    void DeactivatePanel() {
        panel.SetActive(false);
    }

    public void TapPanel() {
        panel.SetActive(!panel.activeInHierarchy);
    }
}
