/*
 * One reprint list entry: a saved ticket's file path, label and button.
 */
using TMPro;
using UnityEngine.UI;

public class rePrintTwelve : UnityEngine.MonoBehaviour
{
    public string dataPath;
    public TextMeshProUGUI textName;
    public Button button;
}
