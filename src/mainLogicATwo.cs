using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The part of a game's main logic that its advance-draw panel reads: the next draw time, set to
/// the coming quarter hour of local time when it starts, and the stake.
/// </summary>
public class mainLogicATwo : MonoBehaviour
{
    public DateTime dateValue5;
    public TextMeshProUGUI betText;
    public int betMoneyTarget;

    void Awake()
    {
        DateTime now = DateTime.Now;
        dateValue5 = now.Date.AddMinutes((now.Hour * 60 + now.Minute) / 15 * 15 + 15);
    }
}
