/*
 * Exposes four TextMeshPro text fields for other scripts to set.
 */
using TMPro;
using UnityEngine;


public class resultData : MonoBehaviour
{
    public TextMeshProUGUI time, result, draw, qty;
}
