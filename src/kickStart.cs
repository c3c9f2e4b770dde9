using UnityEngine;

/// <summary>
/// Holds the balance that the login hands on.
/// </summary>
public class kickStart : MonoBehaviour
{
    public static float mainMoney;

    public void kickMainFunc()
    {
    }
}
