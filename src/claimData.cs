/*
 * Holds references to the text labels and claim button of one claim entry, plus a game name
 * string, all assigned from outside the class.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class claimData : MonoBehaviour
{

    public TextMeshProUGUI Ticket, status, qty, points, drawpoints,
        DrawDate, amount, drawtime, ID, gamename;

    public Button claimButton;

    public void claimPoints()
    {
    }

    public void winClaim()
    {
    }

    public void ticketShow()
    {
    }

    public string gameName;
}
