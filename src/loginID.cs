/*
 * Runs the login screen. Start prefills the last stored user name and shows any message left in
 * the static networkError by another scene. EnterFunc calls loginTrig, which starts the logInCall
 * coroutine once both fields are non-blank. logInCall sends a GET with the user name, password,
 * device identifier and memory size, parses the JSON reply into Player, then branches on network
 * error, Status and version. On success with a different stored user it wipes the local print
 * history, allVal data and all PlayerPrefs before saving the new name, then loads another scene;
 * the statics pass the login results and base URLs to other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using System.Text;
using System.Security;
using UnityEngine.Android;
using System.IO;

public class loginID : MonoBehaviour
{
    #region variables

    public GameObject exclam;
    public GameObject updateVersion;
    /// <summary>
    /// Reset to 0 every time Start runs.
    /// </summary>
    public static int sceneBack = 0;
    /// <summary>
    /// Static so other scenes can read them after this one unloads; resultsIndiApk sends logedId as
    /// its RETAILERID query value.
    /// </summary>
    public static string logedId, password, sponsorId;
    /// <summary>
    /// Set to "Slow Connection Detected" here and by resultsIndiApk before it loads scene 0, shown
    /// by Start, and cleared by EnterFunc.
    /// </summary>
    public static string networkError;
    public static float balanceID;
    public TextMeshProUGUI networkErrortext;
    public TMP_InputField logId;
    public TMP_InputField passwordId;
    public static float recievedpoints, sentPoints;
    /////Main  URL SECTION//////////
    public static string url = "http://results-api.example/Home/";
    public static string urlTwo = "http://ticket-api.example/Home/";
    public static string urlThree = "http://prefix-api.example/Home/";
    /// <summary>
    /// logInCall reassigns urlFour to the same value before each request.
    /// </summary>
    public static string urlFour = "http://results-api.example/Home/";

    private TextAsset statusBool;
    public allval allVal;

    public static string imei;
    public static string deviceName;
    public static string ram;

    #endregion
    #region loginToGame

    /// <summary>
    /// JsonUtility fills fields by exact, case-sensitive name, so these names must match the
    /// reply's keys; a missing key keeps its default, so a reply without Status reads as false and
    /// is treated as a rejected login.
    /// </summary>
    [System.Serializable]
    public class Player
    {
        public bool Status;
        public float BALANCE_POINTS;
        public float recievedPoints;
        public float sentPoints;
        public string parentid;
        public string Message;
        public string ISACTIVE;
        public string AgentID;
        public string version;
        public string CustomerName;
        public string CustomerID;
    }

    [System.Serializable]
    public class Playerdraw
    {

        public string drawtime;
    }

    #endregion
    [System.Serializable]
    public class Block
    {
        public bool IS_Block;
    }

    public void Start()
    {
        // The Unity logger is global, so this silences every Debug.Log call in the app from here
        // on.
        Debug.unityLogger.logEnabled = false;
        // Find returns null when no object is named "allVal", and GetComponent on it then throws.
        allVal= GameObject.Find("allVal").GetComponent<allval>();

        logId.text = PlayerPrefs.GetString("playerName");
        networkErrortext.text = networkError;
        deviceName = SystemInfo.deviceModel;
        sceneBack = 0;
        imei = SystemInfo.deviceUniqueIdentifier;
        ram = SystemInfo.systemMemorySize.ToString();

        // Keeps the device screen from sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    public void reportOpen()
    {
        SceneManager.LoadScene(2);
    }
    public void numKeyboard()
    {
        logId.keyboardType = TouchScreenKeyboardType.NumberPad;

    }
    public void exitFunc()
    {
        Application.Quit();
    }
    public void EnterFunc()
    {
        exclam.SetActive(false);
        Debug.Log("asff");
        loginTrig();

        // Runs after loginTrig returns, when logInCall has only reached its first yield, so a
        // request that later fails still sets the message again.
        networkError = "";
    }
    public void changeTimeZone()
    {
        // FindSystemTimeZoneById throws if the platform lacks this id; the converted time is only
        // logged.
        TimeZoneInfo indiaZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
        Debug.Log(TimeZoneInfo.ConvertTime(DateTime.Now, indiaZone));
    }
    private void loginTrig()
    {
        Debug.Log("asff");
        logedId = logId.text;
        password = passwordId.text;
        // Hidden on every attempt so it shows again only if this attempt hits a version mismatch.
        updateVersion.SetActive(false);
        // Blank or whitespace-only input ends the attempt without any message.
        if (string.IsNullOrWhiteSpace(logedId) || string.IsNullOrWhiteSpace(password))
        {
            Debug.Log("asff");
            return;
        }
        else
        {
            Debug.Log("asff");
            imei = SystemInfo.deviceUniqueIdentifier;
            ram = SystemInfo.systemMemorySize.ToString();
            StartCoroutine(logInCall(logedId, password));
        }
    }

    IEnumerator logInCall(string userName, string passwordText)
    {
        urlFour = "http://results-api.example/Home/";
        Player player = new Player();
        imei = SystemInfo.deviceUniqueIdentifier;
        ram= SystemInfo.systemMemorySize.ToString();
        Debug.Log(urlFour + "LoginClient/?username=" + userName + "&IMEIno=" + imei+"&mobiledesc="+ram);
        using UnityWebRequest www = UnityWebRequest.Get(urlFour + "LoginClient/?username=" + UnityWebRequest.EscapeURL(userName) + "&password=" + UnityWebRequest.EscapeURL(passwordText) + "&IMEIno=" + imei + "&mobiledesc=" + ram);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        // Parsed only when there is no error; otherwise the empty Player created above is kept and
        // the next test takes the error branch.
        if (www.error == null) player = JsonUtility.FromJson<Player>(www.downloadHandler.text);
        if (www.error != null || player == null)
        {
            Debug.Log("Error" + www.error);
            networkErrortext.text = networkError = "Slow Connection Detected";
        }
        else if (player.Status == false)
        {
            Debug.Log(player.Message);
            logedId = "";
            exclam.SetActive(true);
        }
        else if (player.Status)
        {
            // Login proceeds only when the server's version string exactly equals
            // Application.version; otherwise the update panel is shown.
            if (player.version == Application.version)
            {
                Debug.Log(PlayerPrefs.GetString("playerName"));
                Debug.Log(logedId);
                if (PlayerPrefs.GetString("playerName") != logedId)
                {
                    Debug.Log("sdda");
                    // Each folder has its own empty catch, so a missing folder, where GetFiles
                    // throws, does not stop the remaining cleanup.
                    try
                    {
                        DirectoryInfo printDir = new DirectoryInfo(Application.dataPath + "/printHistory/hockey/");
                        foreach (FileInfo file in printDir.GetFiles())
                        {
                            file.Delete();
                        }

                    }
                    catch
                    {

                    }
                    try
                    {
                        DirectoryInfo printDir = new DirectoryInfo(Application.dataPath + "/printHistory/thousand/");
                        foreach (FileInfo file in printDir.GetFiles())
                        {
                            file.Delete();
                        }

                    }
                    catch
                    {

                    }
                    allVal = GameObject.Find("allVal").GetComponent<allval>();

                    allVal.deleteData();

                    // Must run before the SetString below, or the new user name would be erased as
                    // well.
                    PlayerPrefs.DeleteAll();
                }
                Debug.Log(www.downloadHandler.text);

                kickStart.mainMoney = player.BALANCE_POINTS;
                sponsorId = player.AgentID;
                password = passwordText;
                PlayerPrefs.SetString("playerName", logedId);
                // Compares local time of day with 07:45; an earlier time loads scene 4, and
                // logInSuccess is still started afterwards.
                TimeSpan openingTime = TimeSpan.Parse("07:45");
                TimeSpan timeNow = DateTime.Now.TimeOfDay;
                if (openingTime > timeNow) {
                    SceneManager.LoadScene(4);

                }
                StartCoroutine(logInSuccess());
            }
            else
            {
                updateVersion.SetActive(true);
            }


        }

    }

    /// <summary>
    /// Hides the error marker and waits one second before loading scene 1.
    /// </summary>
    IEnumerator logInSuccess()
    {
        exclam.SetActive(false);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(1);
    }

}
