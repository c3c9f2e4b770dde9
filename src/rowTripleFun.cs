using TMPro;
using UnityEngine;

/// <summary>
/// Also runs in the editor, rewriting the grid labels every frame.
/// </summary>
[ExecuteInEditMode]
public class rowTripleFun : MonoBehaviour
{
    private int nextten;
    public thousandmainLogic trip;

    public void Update()
    {
        for (int i = 0; i < trip.allTarget.Length; i++)
        {
            // nameInt, without the "A" of an earlier frame, must parse as an integer here. The label
            // is then rebuilt as "A" followed by that number.
            nextten = int.Parse(trip.allTarget[i].nameInt.TrimStart('A'));
            trip.allTarget[i].nameInt = "A" + nextten.ToString();
            trip.allTarget[i].nameText.text = "A" + nextten.ToString();
        }
    }
}
