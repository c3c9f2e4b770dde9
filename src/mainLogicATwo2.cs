using TMPro;
using UnityEngine;

/// <summary>
/// The horse game's main logic, as far as its race and ticket printing read it.
/// </summary>
public class mainLogicATwo2 : mainLogicATwo
{
    public int resultNum;
    public GameObject reprintObj;
    public string ticketNumprint;
    public TextMeshProUGUI nextDrawText;
    public horseBet[] all;
}
