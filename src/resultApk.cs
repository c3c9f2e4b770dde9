/*
 * Shows draw results by date in two tabbed panels. On start it sets the month and day dropdowns to
 * today and asks rapk to load panel 0. Game buttons, named by panel index, switch panels through
 * openPanels, and dateChange reloads whichever panel h points at. Panel 1 is filled here by
 * otherResultsFunc, which requests results for the dropdown date and adds one row per result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class resultApk : MonoBehaviour
{
    public Transform[] formParents;
    public GameObject hockeyPref, footballPref, cardPref;
    public resultsIndiApk rapk;
    public GameObject[] parents;

    public TMP_Dropdown month, day, year;
    public TextMeshProUGUI label;

    /// <summary>
    /// Field names must match the response's JSON keys, because JsonUtility maps fields by name.
    /// </summary>
    [System.Serializable]
    public class resultApi
    {
        public string result;
        public string drawtimeFULL;
        public string drawtime;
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
    

    public string[] splitarray;
   
   
    
    public Sprite[] cardImageRef;
    private void Start()
    {
        resultsOpen();
    }
    public List<int> dayContain = new List<int>();
    public void openPanels()
    {
        // formParents needs at least as many entries as parents, because each panel's children are
        // destroyed using the same index.
        for (int i = 0; i < parents.Length; i++)
        {
            foreach (Transform item in formParents[i])
            {
                Destroy(item.gameObject);
            }
            parents[i].SetActive(false);
        }
        for (int i = 0; i < games.Length; i++)
        {
            games[i].interactable = true;
        }
        // The clicked button's name is parsed as the panel index, so each game button must be
        // named with an integer valid for both parents and games.
        h = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        parents[h].SetActive(true);
        games[h].interactable = false;
        switch (h)
        {
            case 0:
                rapk.dateChange();
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                break;
        }




    }
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    public List<string> results = new List<string>();
    private string urlOne = "http://draws-a.example/Home/",urlTwo = "http://draws-b.example/Home/";
    
    public void resultsOpen()
    {
       
        month.value = System.DateTime.Now.Month - 1;
        // Month indexes listed in dayContain get 31 day options and all others get 30, each padded
        // to two digits, so 01 to 09 come before 10.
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

        // The index is today's day minus one; when it is 0 the label text is set to 1 directly.
        day.value = System.DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }
        rapk.dateChange();
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void dateChange()
    {
        switch (h)
        {
            case 0:
                rapk.dateChange();
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                break;
        }
    }
    IEnumerator otherResultsFunc()
    {
        resultsApi reqArray = new resultsApi();


        // The date is 20 followed by the year option text, then the month and day option texts,
        // joined with dashes; options 24, 05 and 09 give 2024-05-09.
        UnityWebRequest www = UnityWebRequest.Get(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return www.SendWebRequest();

        // The response is a bare JSON array, so it is wrapped as the api_result field, because
        // JsonUtility only parses an object at the top level.
        string wrapjson = "{\"api_result\":" + www.downloadHandler.text + "}";
        Debug.Log(wrapjson);
        // On a request error the message is stored on loginID and scene 0 is loaded, leaving the
        // panel as it was.
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            reqArray = JsonUtility.FromJson<resultsApi>(wrapjson);
            // Old rows are destroyed before new ones are added, so reloading a date replaces the
            // list.
            foreach (Transform item in formParents[1].transform)
            {
                Destroy(item.gameObject);
            }
            for (int i = 0; i < reqArray.api_result.Length; i++)
            {
                
                indiResultsSepOne curScript = Instantiate(hockeyPref, formParents[1]).GetComponent<indiResultsSepOne>();
                // Each row shows the draw time and the result with its first three characters
                // dropped.
                curScript.nums.text = reqArray.api_result[i].drawtime+"      "+ reqArray.api_result[i].result.Substring(3);
               

            }
            
            

            




        }

    }
    /// <summary>
    /// Index of the panel last opened; it starts at 0, so dateChange before any tab click reloads
    /// panel 0.
    /// </summary>
    public int h;
    public Button[] games;
}
