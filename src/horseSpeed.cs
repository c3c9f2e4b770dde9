using UnityEngine;

/// <summary>
/// One horse: once the race starts it runs forward at its speed.
/// </summary>
public class horseSpeed : MonoBehaviour
{
    public bool startRace;
    public float speed;

    void Update()
    {
        if (startRace)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
    }
}
