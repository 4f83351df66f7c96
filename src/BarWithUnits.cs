/*
 * Draws a resource bar as a row of icons, one ToggleSprite per possible unit, parented under this
 * object. Start builds the icons, so AddUnit, RemoveUnit and SetUnits must run after it.
 * m_actualUnits is the count that AddUnit and RemoveUnit change and GetUnits returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

public class BarWithUnits : NetworkBehaviour {
    [SerializeField]
    private int m_maxUnits;
    /// <summary>
    /// Kept between 0 and m_maxUnits by AddUnit and RemoveUnit; Start sets it to m_maxUnits, the
    /// count that it draws.
    /// </summary>
    private int m_actualUnits;
    [SerializeField]
    private GameObject m_unitPrefab;
    private List<ToggleSprite> m_units;
    public List<int> m_syncUnits;
    // Use this for initialization
    void Start() {
        m_units = new List<ToggleSprite>();
        m_actualUnits = m_maxUnits;
        // Each icon is scaled to 0.75 and switched on, so the bar begins full on screen.
        for(int i = 0; i < m_maxUnits; i++) {
            GameObject go = Instantiate(m_unitPrefab);
            Transform unitTransform = go.transform;
            unitTransform.SetParent(transform);
            unitTransform.localScale = new Vector3(0.75f, 0.75f, 1);
            m_units.Add(go.GetComponent<ToggleSprite>());
            m_units[i].ActiveUnit(true);
        }
    }

    /// <summary>
    /// Only the newly gained icons are switched on, and the total is clamped to the maximum. With
    /// max 5, count 3 and adding 4, the total becomes 5 and only icons 3 and 4 are switched on.
    /// Zero or negative input is ignored.
    /// </summary>
    public void AddUnit(int units) {
        if (units > 0) {
            int prevActualUnits = m_actualUnits;
            m_actualUnits += units;
            m_actualUnits = Mathf.Min(m_maxUnits, m_actualUnits);
            for (int i = prevActualUnits; i < m_actualUnits; i++) {
                m_units[i].ActiveUnit(true);
            }
        }
    }
    /// <summary>
    /// Only the lost icons are switched off, and the count is floored at zero. With count 2 and
    /// removing 5, the count becomes 0 and icons 0 and 1 are switched off.
    /// </summary>
    public void RemoveUnit(int units) {
        if (units > 0) {
            int prevActualUnits = m_actualUnits;
            m_actualUnits -= units;
            m_actualUnits = Mathf.Max(0, m_actualUnits);
            for (int i = m_actualUnits; i < prevActualUnits; i++) {
                m_units[i].ActiveUnit(false);
            }
        }
    }
    /// <summary>
    /// Redraws the whole bar: the first units icons are on and the rest are off. Values above
    /// m_maxUnits are clamped. It changes only the icons; m_actualUnits keeps its value.
    /// </summary>
    public void SetUnits(int units) {
        units = Mathf.Min(m_maxUnits, units);
        for (int i = 0; i < units; i++) {
            m_units[i].ActiveUnit(true);
        }
        for (int i = units; i < m_maxUnits; i++) {
            m_units[i].ActiveUnit(false);
        }
    }
    public int GetUnits() {
        return m_actualUnits;
    }
}
