using UnityEngine;

/// <summary>
/// Values kept across scene loads: the last ticket numbers of each game. The first one made stays;
/// a later copy, made when the login scene loads again, removes itself.
/// </summary>
public class allval : MonoBehaviour
{
    static allval kept;
    public string lastBelnorio = "";
    public string lastHockey = "";
    public string lasta2b2 = "";

    void Awake()
    {
        if (kept)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }

    public void deleteData()
    {
        lastBelnorio = "";
        lastHockey = "";
        lasta2b2 = "";
    }
}
