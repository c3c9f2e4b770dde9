/*
 * Shows draw results by date. Start calls resultsOpen, which sets the month, year and day
 * dropdowns to today and starts a chain of coroutines. lastfiveAPI fetches the latest records for
 * the logged-in retailer and keeps the first DrawID. resultsFunc then fetches every result for the
 * selected date and groups them by draw time into resultsData, and timeChange builds one prefab
 * row per time, waiting on bonusNumber for each row when the date is today. indiresultPress
 * rebuilds the panel from the "resultN" entries sorted into digit columns, and any network error
 * sets loginID.networkError and loads scene 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.EventSystems;

public class resultsIndiApk : MonoBehaviour
{
    #region allVariable
    /// <summary>
    /// Month indices, 0 being January, that get 31 day options in dayAdjust and resultsOpen.
    /// </summary>
    public List<int> dayContain= new List<int>();

    /// <summary>
    /// Maps each draw time formatted "hh:mm tt" to its comma-joined results, plus keys "result0" to
    /// "result9"; cleared and rebuilt on every fetch.
    /// </summary>
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    public List<string> results = new List<string>();
    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;
    public TMP_Dropdown timeSelect;
    public TMP_Dropdown timesDrop;
    public GameObject indiObj;
    public GameObject indiPanel;
    public GameObject mainPanel;
    public GameObject resultPref;
    public Transform indiParent;
    public apiMain apimain;
    /// <summary>
    /// Set by bonusNumber when it finishes, so timeChange can wait for one bonus request at a time.
    /// </summary>
    bool taskdone=false;
    /// <summary>
    /// DrawID of the first lastfiveAPI record; bonusNumber counts back from it.
    /// </summary>
    public string drawId;

    public TextMeshProUGUI timeSelectText;

    public TextMeshProUGUI label;
    public TextMeshProUGUI currentTime;

    public string ticketNumPrintstr;
    public string timeTotal;

    public Button viewButton;

    public TextMeshProUGUI[] resultsText;

    #endregion

    #region api

    [System.Serializable]
    public class resultInfo
    {
        public float Balance;
        public string Status;
    }
    [System.Serializable]
    public class resultApi
    {
        public string result;
        public string drawtimeFULL;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
    }

    [System.Serializable]
    public class resultsApi
    {

        public resultApi[] api_result;

    }
    [System.Serializable]
    public class bonusClass
    {
        public string drawid;
        public string number;
        public string wintype;
    }
    [System.Serializable]
    public class bonusClasses
    {

        public bonusClass[] bonus;

    }

    [System.Serializable]
    public class lastfive
    {

        public string ID;
        public string last12records;
        public string rcdt;
        public string result;
        public string drawtime;
        public string drawtimeFULL;
        public float winner;
        public string ServerTime;
        public int ticketcount;
        public string DrawID;
        public string STRAIGHT;
        public string BP;
        public string FP;
        public string SP;
        public string BoxString;
        public string wintype;
    }
    [System.Serializable]
    public class lastfiveObj
    {

        public lastfive[] api_result;

    }
    #endregion
    // Start is called before the first frame update
    void Start()
    {
        resultsOpen();
    }

    /// <summary>
    /// Rebuilds the day options for the chosen month and restores the previous index: index 1 gets
    /// 29 days, indices in dayContain get 31, all others 30, with labels zero-padded as "01" to
    /// "09".
    /// </summary>
    public void dayAdjust()
    {
        int dayValue = day.value;
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int i = 1; i < 30; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
            day.value = dayValue;
        }
        else if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
            day.value = dayValue;
        }
        else
        {
            day.ClearOptions();
            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
            day.value = dayValue;
        }

    }
    public void resultsOpen()
    {
        // Index is month minus one, so March selects index 2.
        month.value = DateTime.Now.Month-1;
        string year1=DateTime.Now.Year.ToString();
        // Index is the two-digit year minus 22, so in 2024 "24" gives index 2; resultsFunc
        // prefixes "20" to the option text to rebuild the full year.
        year.value = int.Parse(year1.Substring(2))-22;
        timesDrop.interactable = true;
        viewButton.interactable = true;
        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }

        }
        else
        {
            day.options.Clear();
            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
        }
        // Index is day minus one; on the 1st the label text is also set to "1" directly.
        day.value = DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }
        // The selected date is used only after lastfiveAPI hands over to resultsFunc.
        StartCoroutine(lastfiveAPI());
    }
    /// <summary>
    /// Re-runs the whole fetch chain for the newly selected date.
    /// </summary>
    public void dateChange()
    {
        StartCoroutine(lastfiveAPI());
    }
    public void exitApp() {
        Application.Quit();
    }
    IEnumerator resultsFunc()
    {
        resultsApi apiResults = new resultsApi();
        // Builds the date from the option texts as 20YY-MM-DD, for example "2024-03-05".
        string url = loginID.url+ "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20"+ year.options[year.value].text+"-"+month.options[month.value].text+"-"+day.options[day.value].text;
        UnityWebRequest www = UnityWebRequest.Get(url);
       
        Debug.Log(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();
        // JsonUtility cannot parse a top-level JSON array, so the reply is wrapped as the
        // api_result field of an object.
        string wrapjson = "{\"api_result\":" + www.downloadHandler.text + "}";

        Debug.Log(wrapjson);
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            apiResults = JsonUtility.FromJson<resultsApi>(wrapjson);
            timeSelect.options.Clear();
            string drawResult = "";
            List<string> timesList = new List<string>();
            results.Clear();
            resultsData.Clear();
            // Records come in blocks of ten that share one draw time; each block's results are
            // concatenated under the first record's time, which also becomes a timeSelect option.
            // The inner loop reads i to i+9, so a length that is not a multiple of ten throws, and
            // two blocks with the same formatted time throw on Add.
            for (int i = 0; i < apiResults.api_result.Length; i+=10)
            {
                for (int j =i; j < i+10;j++) {
                    drawResult += apiResults.api_result[j].result;
                }
                string time = DateTime.Parse(apiResults.api_result[i].drawtimeFULL).ToString("hh:mm tt");
                resultsData.Add(time, drawResult);
                timesList.Add(time);
                timeSelect.options.Add(new TMP_Dropdown.OptionData(time));
                drawResult = "";
            }
            // Entry "resultN" collects the N-th record of every block, each prefixed with "(  "
            // and its time, for example "(  09:00 AM" followed by that result; indiresultPress
            // later splits this text on "(".
            for (int i = 0; i < 10; i++)
            {
                for (int j = i; j < apiResults.api_result.Length; j+=10) {
                    string time = DateTime.Parse(apiResults.api_result[j].drawtimeFULL).ToString("hh:mm tt");
                    drawResult +="(  "+time;
                    drawResult += apiResults.api_result[j].result;
                }
                resultsData.Add("result"+i.ToString(), drawResult);
                Debug.Log(drawResult);
                drawResult = "";
            }
            // Rows are built from the timeSelect options filled above, so this call must follow
            // both loops.
            StartCoroutine(timeChange());
            // Shows the first record's time in both labels; an empty reply produces no rows and
            // makes this index throw.
            timeSelectText.text = DateTime.Parse(apiResults.api_result[0].drawtimeFULL).ToString("hh:mm tt");
            currentTime.text = DateTime.Parse(apiResults.api_result[0].drawtimeFULL).ToString("hh:mm tt"); ;
        }

    }
    IEnumerator timeChange()
    {
        Debug.Log("ran??????????????????????????");
        // Removes rows from any earlier fetch before adding new ones.
        foreach (Transform child in indiParent.transform)
        {
            Destroy(child.gameObject);
        }

        int countResult = 0;

        for (int i = 0; i < timeSelect.options.Count; ++i)
        {
            taskdone = false;
            countResult = 0;
            GameObject instance = Instantiate(resultPref, new Vector3(0, 0, 0), Quaternion.identity);
            magicResultPRef resultPrefFile = instance.GetComponent<magicResultPRef>();
            resultPrefFile.transform.SetParent(indiParent.transform, false);
            resultPrefFile.time.text = timeSelect.options[i].text;

            results.Clear();

            // Splits on commas, sorts as strings, skips empty pieces, and writes the numbers
            // space-separated with a line break after every ten.
            string[] numbers = resultsData[timeSelect.options[i].text].Split(char.Parse(","), StringSplitOptions.None);
            Array.Sort(numbers);
            foreach (string number in numbers)
            {
                if (number.Length > 0)
                {
                    countResult += 1;
                    resultPrefFile.results.text += number + " ";
                    if (countResult > 9)
                    {
                        resultPrefFile.results.text += "\n";
                        countResult = 0;
                    }
                }

            }

            // Bonus marks are fetched only when the selected date is today. The loop then waits a
            // frame at a time for taskdone, so requests run one after another and row i is matched
            // with draw drawId minus i.
            if (day.value == (DateTime.Now.Day - 1) && month.value == DateTime.Now.Month - 1 && year.value == DateTime.Now.Year % 100 - 22)
             {
                 StartCoroutine(bonusNumber(resultPrefFile,i));
                 while (taskdone == false)
                 {
                     yield return null;
                 }
             }
        }

    }

    /// <summary>
    /// Called from a button whose GameObject name is a digit; that name picks the "resultN" entry.
    /// </summary>
    public void indiresultPress()
    {
        foreach (Transform child in indiParent.transform)
        {
            Destroy(child.gameObject);
        }
        mainPanel.SetActive(false);
        indiPanel.SetActive(true);
        viewButton.interactable = false;
        timesDrop.interactable = false;
        results.Clear();
        int index = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        string[] resultSep = resultsData["result" + index.ToString()].Split(char.Parse("("),StringSplitOptions.None);
        int cur;
        Debug.Log(resultsData["result" + index.ToString()]);
        indiResultsSep curScript=null;
        // Element 0 of the "(" split is the text before the first marker, so the loop starts at 1.
        for (int j = 1; j < resultSep.Length; j++)
        {
            string[] resultToCheck = resultSep[j].Split(char.Parse(","), StringSplitOptions.None);
            curScript=Instantiate(indiObj, indiParent).GetComponent<indiResultsSep>();
            for (int i = 0; i < resultToCheck.Length; i++)
            {
                // Trims leading spaces from every piece except the first, which keeps its "  " and
                // time prefix.
                if (i > 0) { 
                    resultToCheck[i] = resultToCheck[i].TrimStart();
                }

                results.Add(resultToCheck[i]);
            }
            foreach (string resultNumber in results)
            {
                // Each piece goes to a column by its second character: a digit d appends it to
                // nums[d + 1], so "27" goes to nums[8] and indiResultsSep needs at least eleven
                // entries. The first piece has a space at index 1, so it overwrites nums[0]
                // instead of appending, and pieces shorter than two characters are skipped.
                if (resultNumber.Length < 2) continue;
                Debug.Log(resultNumber[1].ToString());
                if (int.TryParse(resultNumber[1].ToString(), out cur))
                {
                    Debug.Log(cur);
                    Debug.Log(curScript.gameObject.name);
                    curScript.nums[cur + 1].text += resultNumber;
                }
                else
                {
                    curScript.nums[0].text = resultNumber;
                }
            }
            results.Clear();
        }
    }

    public void exitResults() {
        Application.Quit();
    }

    public void currentPanel() {
        viewButton.interactable = true;
        timesDrop.interactable = true;
    }
    /// <summary>
    /// drawsBack is the row index, so with drawId "500" row 2 requests draw 498.
    /// </summary>
    IEnumerator bonusNumber(magicResultPRef mag,int drawsBack)
    {
        bonusClasses results = new bonusClasses();
        int drawid = int.Parse(drawId);
        UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Get_WinType_details?drawid="+(drawid-drawsBack).ToString());
        Debug.Log(loginID.url + "Get_WinType_details?drawid=" + (drawid - drawsBack).ToString());
        yield return www.SendWebRequest();

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            Debug.Log(www.downloadHandler.text);
            // Wrapped for the same top-level-array reason as in resultsFunc.
            results = JsonUtility.FromJson<bonusClasses>("{\"bonus\":" + www.downloadHandler.text + "}");

            // Only the first bonus record is used: the first space-separated token equal to its
            // number gets "(wintype) " appended. Any exception, such as an empty array, still sets
            // taskdone so the waiting loop in timeChange moves on.
            try
            {
                Debug.Log(results.bonus[0].number);
                string[] numbers = mag.results.text.Split(' ');
                for (int k = 0; k < numbers.Length; k++)
                {
                    if (numbers[k] == results.bonus[0].number)
                    {
                        numbers[k] += "(" + results.bonus[0].wintype + ") ";
                        break;
                    }

                }
                mag.results.text = string.Join(" ", numbers);
                taskdone = true;
            }
            catch
            {
                taskdone = true;
            }

        }
    }
    public IEnumerator lastfiveAPI()
    {
        lastfiveObj reqArray = new lastfiveObj();
        UnityWebRequest www = UnityWebRequest.Get(loginID.url+"Fun_sp_lastresult/?RETAILERID="+loginID.logedId);
        Debug.Log(loginID.url+"Fun_sp_lastresult/?RETAILERID="+loginID.logedId);
        www.timeout = 10;
        yield return www.SendWebRequest();

        string wrapjson = "{\"api_result\":"+www.downloadHandler.text+"}";

        Debug.Log(wrapjson);
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            reqArray = JsonUtility.FromJson<lastfiveObj>(wrapjson);
            // Only the first record is read, and its DrawID must parse as an integer in
            // bonusNumber; an empty array throws here, so resultsFunc never starts.
            drawId = reqArray.api_result[0].DrawID;
            // Starting the date fetch here guarantees drawId is set before bonusNumber reads it.
            StartCoroutine(resultsFunc());

        }

    }
}
