/*
 * Holds references to two text labels, one for a time and one for results.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class magicResultPRef : MonoBehaviour
{
    public TextMeshProUGUI time;
    public TextMeshProUGUI results;
}
