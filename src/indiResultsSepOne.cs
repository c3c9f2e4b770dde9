/*
 * Holds one text label assigned from outside, with no logic.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class indiResultsSepOne : MonoBehaviour
{
    public TextMeshProUGUI nums;
}
