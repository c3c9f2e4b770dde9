using UnityEngine;

/// <summary>
/// One horse's stake on the horse ticket.
/// </summary>
public class horseBet : MonoBehaviour
{
    public string names;
    public int Money;
}
