/*
 * Groups one slot's label, its toggle and its times key string for the advance panels.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class timeToggleClass : MonoBehaviour
{
    public TextMeshProUGUI time;
    public Toggle thisToggle;
    public string times;
}
