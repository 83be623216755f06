/*
 * Exposes the latest instance through Instance, set in Awake, and sizes the HealthBar element to
 * the player's health.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class UIsc : MonoBehaviour
{
    public static UIsc Instance { get; private set; }

    public float Currenthealth = 0.5f;

    VisualElement m_healthbar;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        var uidocument = GetComponent<UIDocument>();
        m_healthbar = uidocument.rootVisualElement.Q<VisualElement>("HealthBar");
        SetHealthValue(1.0f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetHealthValue(float percentage)
    {
        // A value of 0.25 becomes 25 percent width.
        m_healthbar.style.width = Length.Percent(100 * percentage);
    }
}
