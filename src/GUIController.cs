/*
 * Holds the HUD's two bars, the lives bar and the energy bar, that the local player fills every
 * fixed frame through Instance.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {

    private static GUIController _instance;
    public static GUIController Instance { get { return _instance; } }

    public BarWithUnits m_lifeBar;
    public BarWithUnits m_lifeEnergy;

    private void Awake() {
        _instance = this;
    }
}
