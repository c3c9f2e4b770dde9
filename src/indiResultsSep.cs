/*
 * Holds an array of text labels assigned from outside, with no logic.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class indiResultsSep : MonoBehaviour
{
    public TextMeshProUGUI[] nums;
}
