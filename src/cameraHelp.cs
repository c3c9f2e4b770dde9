using UnityEngine;

/// <summary>
/// The race camera's helper; raceMain marks the start of the race on it.
/// </summary>
public class cameraHelp : MonoBehaviour
{
    public bool startRace;
}
