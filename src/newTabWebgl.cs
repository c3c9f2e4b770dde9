/*
 * Provides a public DownloadToFile method that takes content, tickNum and filename strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class newTabWebgl : MonoBehaviour
{
    public void DownloadToFile(string content,string tickNum, string filename)
    {
    }
}
