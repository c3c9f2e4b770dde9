/*
 * Runs a timed draw-betting screen whose behaviour branches on the active scene's build index,
 * kept in TmainLogic.sceneNum. Start picks the server base for the scene, then balanceAPI and
 * lastfiveAPI load the balance, recent results and the next draw time, and Update counts the
 * shared timer down to that draw. Near zero, Update locks input; at zero it starts a polling loop
 * through searchResultFunc and lastfiveAPI. A bet flows from showList, which builds comma-joined
 * strings, to ticketInfAPI and then sendInfoAPI; advance bets repeat that pair, handing off
 * through the taskdone flag. Scanning goes from scanAuto through scanAPI (and winapi) to
 * claimPointsApi, and cancelling pairs ticket numbers stored in PlayerPrefs with the newest
 * receipt files.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

/// <summary>
/// Every method reads TmainLogic.sceneNum, which Start sets from the build index, so it must stay
/// the first thing Start does. The fields are public, so they are serialized and can be set in the
/// Inspector.
/// </summary>
public class apiMain : MonoBehaviour
{
    /// <summary>
    /// Holds the month dropdown indices that get 31 day entries in dayAdjust and resultsOpen. The
    /// indices are zero-based, since resultsOpen sets month.value to DateTime.Now.Month - 1.
    /// </summary>
    public List<int> dayContain = new List<int>();
    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;
    public TMP_Dropdown timeSelect;
    /// <summary>
    /// resultsFunc fills this. Keys in "hh:mm tt" form map to the joined results of one draw time,
    /// and keys "result0" to "result9" map to strings with "(  time" markers, which indiresultPress
    /// splits. timeChange and indiresultPress read it.
    /// </summary>
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    /// <summary>
    /// Scratch list shared by lastfiveAPI, resultsFunc, timeChange and indiresultPress, each of
    /// which clears it before refilling. bonusNumber writes into it by the same index it uses for
    /// resultText, so in scene 1 its order must match the displayed order.
    /// </summary>
    public List<string> results = new List<string>();
    public kickStart kickMain;
    public RectTransform textrect;

    public TMP_Dropdown timesDrop;
    public advanceBet advancebet;

    public GameObject anim;
    public GameObject resultPanel;
    public GameObject indiObj;
    public GameObject indiPanel;
    public GameObject mainPanel;
    public GameObject gifObj;
    public GameObject animationObj;
    public GameObject camOne;
    public GameObject camTwo;
    public GameObject noBalance;
    public GameObject winPanel;
    public GameObject deleteTicket;
    public GameObject twox;
    public GameObject threex;
    public GameObject advancePrompt;
    public GameObject betSentPrompt;

    public Transform indiParent;
    public Transform indiParentTwo;

    /// <summary>
    /// Seconds left until the next draw. Update subtracts frame time, lastfiveAPI recomputes it
    /// from datevalue1, and it is set to 900 once it passes zero. Below 15 the screen is locked for
    /// betting.
    /// </summary>
    [HideInInspector] public double timer = 30;
    bool timeBool;
    /// <summary>
    /// Gate for the closing-window step in Update, so that step runs once per draw. oneFunc and
    /// searchResultFunc set it. lastfiveAPI (after handling the poll), sendInfoAPI and cancelBetAPI
    /// clear it.
    /// </summary>
    bool oneTime;
    public Image winImage;
    public Image textIm;

    // Images
    public Sprite invalid;
    public Sprite counter;
    public Sprite lost;
    public Sprite deleted;
    public Sprite winIm;
    public Sprite notDeclared;
    public Sprite alreadyClaimed;

    public Sprite losetext;
    public Sprite invalidtext;
    public Sprite lostText;
    public Sprite winImtext;
    public Sprite notDecText;
    public Sprite alreadyText;
    public Sprite deleteText;
    public Sprite winrefHoc;


    public TextMeshProUGUI timetext;
    public TextMeshProUGUI mainMoneyText;
    public TextMeshProUGUI nextDrawText;
    public TextMeshProUGUI playerID;
    public TextMeshProUGUI ticketNumPrint;
    public TextMeshProUGUI lastPoints;
    
    public TextMeshProUGUI dateClear;

    public TextMeshProUGUI lastdraw;

    public TMP_InputField scanNum;

    public pattaIndiField[] fields;

    public TextMeshProUGUI scanText;
    public TextMeshProUGUI winText;
    public TextMeshProUGUI timeSelectText;
    public TextMeshProUGUI label;
    public TextMeshProUGUI currentDraw;
    public TextMeshProUGUI box;
    public TextMeshProUGUI straight;
    public TextMeshProUGUI fp;
    public TextMeshProUGUI bp;
    public TextMeshProUGUI sp;
    public TextMeshProUGUI currentTime;

    [HideInInspector] public int localRoundCount;
    /// <summary>
    /// Expected length of a full scan string: the ticket number plus a three-character prefix whose
    /// third character names the game. For example, an eight-character ticket gives 11, and
    /// scanAuto acts only when the input is exactly this long.
    /// </summary>
    [HideInInspector] public int ticketNumLength;
    [HideInInspector] public string ticketNumPrintstr;
    [HideInInspector] public string timeTotal;
    string datevalue3;
    string datetimeThree;
    string ticketNumStr;
    string imei;

    DateTime datevalue2;

    public Button[] hideButtons;
    public pattaRange[] pattarange;
    public pattaMultBets[] pattamult;
    public thousandmainLogic TmainLogic;
    public string resultNum;
    /// <summary>
    /// DrawID of the newest row returned by lastfiveAPI. sendInfoAPI posts this value plus one, and
    /// bonusNumber queries bonus details for it.
    /// </summary>
    public string currentdrawid;

    public Button viewButton;
    public Button seriesB;

    /// <summary>
    /// infoToSend, qtytosend and onetosend are parallel strings built by showList and posted by
    /// sendInfoAPI. Entries in infoToSend and qtytosend are comma-terminated. Scene 3 appends set
    /// names to onetosend with no separator, while the other branches append "A,".
    /// </summary>
    string infoToSend;
    string qtytosend;
    string onetosend;

    public TextMeshProUGUI[] resultsText;

    public TextMeshProUGUI[] resultText;

    /// <summary>
    /// Time of the next draw: the newest drawtimeFULL plus 15 minutes. The timer, the next-draw
    /// label and the time window in deleteTicketAdvance all derive from it.
    /// </summary>
    public DateTime datevalue1;
    /// <summary>
    /// First datevalue1 seen after the scene loads. Later polls compare against it to tell whether
    /// the server has moved on to a new draw.
    /// </summary>
    public DateTime hockeyCheck;
    /// <summary>
    /// Copy of datevalue1 that sendInfoAPI uses as the draw time when no advance times are
    /// selected.
    /// </summary>
    DateTime datevalueSix;

    public GameObject ticketInfoText;

    public bool youWin;

    public allval allVal;

    /// <summary>
    /// Handshake flag for sequential requests. advanceEnum and deleteTicketAdvance clear it, start
    /// one request and yield each frame until sendInfoAPI or cancelBetAPI sets it back to true.
    /// </summary>
    public bool taskdone;
    /// <summary>
    /// Makes sure hockeyCheck is captured only on the first successful lastfiveAPI response.
    /// </summary>
    public bool firstDone;

    /// <summary>
    /// Index into advancebet.selectedTimes for the next advance ticket. sendInfoAPI increments it
    /// after each use, and advanceEnum resets it to 0 once all tickets are sent.
    /// </summary>
    int advanceDate;

    public resultsIndiApk rApk;
    DateTime checkTime;

    /// <summary>
    /// Comma-terminated list of ticket numbers saved during the current advance submission, for
    /// example "T1,T2,". advanceEnum stores it in PlayerPrefs so deleteticket can later cancel
    /// every ticket in the batch.
    /// </summary>
    string advBetDelete;
    public string[] splitarray;

    public string scannedDataBuffer;

    /// <summary>
    /// Ticket number taken from the scan input with its three-character prefix removed. scanAPI and
    /// claimPointsApi both use it.
    /// </summary>
    string sendTic;


    void Start()
    {
        // The build index is copied first because every later branch in this class tests sceneNum.
        TmainLogic.sceneNum = SceneManager.GetActiveScene().buildIndex;
        // A GameObject named "allVal" must exist in the loaded scene, or GetComponent is called on
        // null. Its allval component keeps the last ticket numbers that this screen restores and
        // updates.
        allVal = GameObject.Find("allVal").GetComponent<allval>();



        if (TmainLogic.sceneNum == 1)
        {
            loginID.url = "http://api-one.example/Home/";

            // The multiplier of 2 is added once per complete field in calculateTotal. It also
            // scales totalpoints in sendInfoAPI for scene 1.
            TmainLogic.multiplier = 2;
            // This branch sets sceneBack again at its end, so after Start it holds 1 for this
            // scene.
            loginID.sceneBack = 2;

            // A stored ticket is restored only if it is longer than 4 characters. The +3 leaves
            // room for the scan prefix, so a 6-character ticket expects 9 scanned characters.
            if (allVal.lastBelnorio.Length > 4)
            {
                ticketNumLength = allVal.lastBelnorio.Length + 3;
                ticketNumPrint.text = allVal.lastBelnorio;
            }

            TmainLogic.initials = "0";
            TmainLogic.initialsSeries = "1";
            Debug.Log("dfsg");
            // Selecting the series button and invoking its onClick runs the same handlers as a
            // user press, so the screen opens with that button already active.
            EventSystem.current.SetSelectedGameObject(seriesB.gameObject);
            seriesB.onClick.Invoke();
            loginID.sceneBack = 1;

        }
        else if (TmainLogic.sceneNum == 3)
        {
            TmainLogic.tenCoins();
            loginID.url = "http://api-two.example/Home/";
            loginID.sceneBack = 3;


            if (allVal.lastHockey.Length > 4)
            {
                ticketNumLength = allVal.lastHockey.Length + 3;
                ticketNumPrint.text = allVal.lastHockey;
            }
        }


        // This check runs in every scene. When lasta2b2 is longer than 4 characters it overwrites
        // the ticketNumLength set above.
        if (allVal.lasta2b2.Length > 4)
        {
            ticketNumLength = allVal.lasta2b2.Length + 3;
        }


        // Sent with each ticket as the IMEIno form field in sendInfoAPI.
        imei = SystemInfo.deviceUniqueIdentifier;

        // Both requests start at once with no ordering between them. Either one loads scene 0 if
        // it hits a network error.
        StartCoroutine(balanceAPI());
        StartCoroutine(lastfiveAPI());
        playerID.text = loginID.logedId;
        timeBool = true;
        // 30 seconds holds only until lastfiveAPI returns and computes the real time left.
        timer = 30;

    }

    public void hide()
    {
        // The pressed button's GameObject name must be an integer index into hideButtons;
        // int.Parse throws otherwise. The effect is radio-button behaviour: only the pressed
        // button is disabled.
        int index = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        for (int i = 0; i < hideButtons.Length; i++)
        {
            if (i != index)
            {
                hideButtons[i].interactable = true;
            }
        }
        hideButtons[index].interactable = false;
    }

    public void reports()
    {

        // Opens the scene at build index 2.
        SceneManager.LoadScene(2);

    }


    /// <summary>
    /// JsonUtility cannot parse a top-level JSON array, so each response that is an array is
    /// wrapped as {"FieldName": [...]} before parsing. The wrapper class's array field must have
    /// exactly that name.
    /// </summary>
    [Serializable]
    public class claimPoints
    {
        public string Status;
        public float Balance;
    }

    [Serializable]
    public class claimpointsArray
    {
        public claimPoints[] Get_ClaimDetails_Result;
    }

    void Update()
    {

        // TimeSpan.Minutes holds only the minute part (0 to 59), so hours are ignored. At 900
        // seconds the label reads "15:00".
        timer -= Time.deltaTime;
        TimeSpan timespan = TimeSpan.FromSeconds(timer);

        // Both branches pad to two digits. For example, 65.4 seconds gives Minutes 1 and Seconds
        // 5, so the else branch writes "01:05". 754 seconds gives "12:34" through the first
        // branch.
        if (timespan.Minutes > 9)
        {
            timetext.text = timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString();

            if (timespan.Seconds < 10)
            {
                timetext.text = timespan.Minutes.ToString() + ":0" + timespan.Seconds.ToString();
            }
        }
        else
        {
            timetext.text = "0" + timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString();

            if (timespan.Seconds < 10)
            {
                timetext.text = "0" + timespan.Minutes.ToString() + ":0" + timespan.Seconds.ToString();
            }
        }

        // Touch stays blocked on every frame while the timer is below 15 seconds. The inner block
        // runs once because oneFunc sets oneTime.
        if (timer < 15)
        {
            TmainLogic.touchDisable.SetActive(true);
            if (oneTime == false)
            {
                EventSystem.current.SetSelectedGameObject(null);
                Debug.Log("oneTime");
                oneFunc();
                // If a stake has been entered but the save button is still interactable (no
                // submission in progress), the pending bet is cleared before the draw closes.
                if (TmainLogic.betMoney > 0)
                {
                    Debug.Log("ran?????");
                    if (TmainLogic.saveButton.interactable == true)
                    {
                        TmainLogic.clearFunc();
                    }
                }
            }
        }

        // After zero the timer jumps to 900 so this branch fires only once. searchResultFunc then
        // polls until lastfiveAPI sets the exact value.
        if (timer < 0)
        {
            timer = 900;

            Debug.Log("?????");
            StartCoroutine(searchResultFunc());
        }

    }

    public void scanAuto()
    {
        Debug.Log(ticketNumLength);
        // Acts only when the input has reached exactly ticketNumLength characters, so partial
        // typing or scanning does not trigger a lookup.
        if (scanNum.text.Length == ticketNumLength)
        {
            if (TmainLogic.sceneNum == 1)
            {

                if (scanNum.text.Length > 3)
                {
                    Debug.Log("ASDAD");
                    // Scene 1 expects 'M' or 'm' as the third character, and the other scenes
                    // expect 'D' or 'd'. Substring(3) drops the prefix. For example, "XYM12345"
                    // sends "12345".
                    if (scanNum.text[2].ToString() == "M" || scanNum.text[2].ToString() == "m")
                    {
                        sendTic = scanNum.text.Substring(3);
                        scanApiFunc();
                    }

                }
            }
            else
            {
                // At least three characters are needed before index 2 can be read.
                if (scanNum.text.Length > 2)
                {

                    if (scanNum.text[2].ToString() == "D" || scanNum.text[2].ToString() == "d")
                    {
                        sendTic = scanNum.text.Substring(3);
                        scanApiFunc();
                    }
                }
            }


        }
    }

    public void scanAutotWO()
    {
        // Same prefix checks as scanAuto but with no length requirement, so any input of three or
        // more characters with the right letter is looked up.
        if (TmainLogic.sceneNum == 1)
        {

            Debug.Log("ASDAD"); if (scanNum.text.Length > 2)
            {

                if (scanNum.text[2].ToString() == "M" || scanNum.text[2].ToString() == "m")
                {
                    sendTic = scanNum.text.Substring(3);
                    Debug.Log(sendTic);
                    scanApiFunc();
                }

            }
        }
        else
        {
            if (scanNum.text.Length > 2)
            {

                if (scanNum.text[2].ToString() == "D" || scanNum.text[2].ToString() == "d")
                {
                    sendTic = scanNum.text.Substring(3);
                    Debug.Log(sendTic);
                    scanApiFunc();

                    Debug.Log(ticketNumLength);
                }
            }
        }
    }

    public void oneFunc()
    {
        Debug.Log("oneFunc");
        oneTime=true;
    }

    public void showList()
    {
        // With no advance times selected, one draw is assumed so the balance check still
        // multiplies by 1.
        int drawCount = advancebet.selectedTimes.Count;
        if (drawCount == 0) { drawCount=1; }
        
        if (TmainLogic.betMoney != 0)
        {
            int pointsPerUnit = 0;
            if (TmainLogic.sceneNum == 1)
            {
                pointsPerUnit = 2;
            }
            else
            {
                pointsPerUnit = 1;
            }
            // The full cost must fit the balance. For example, scene 1 with betMoney 10 and 3
            // advance times needs 10*2*3 = 60 points or more; otherwise the bet is cleared.
            if (TmainLogic.betMoney*pointsPerUnit*drawCount <= TmainLogic.mainMoney)
            {
                infoToSend = "";
                qtytosend = "";
                onetosend = "";

                if (TmainLogic.sceneNum == 3)
                {

                    // Only fields holding more than one character are sent, each with the current
                    // multiplier as its quantity.
                    for (int i = 0; i < fields.Length; i++)
                    {
                        if (fields[i].inputfield.text.Length > 1)
                        {
                            infoToSend = infoToSend + fields[i].inputfield.text + ",";

                            onetosend += fields[i].objName;
                            qtytosend = qtytosend + TmainLogic.multiplier.ToString() + ",";
                        }
                    }

                    string str;
                    // Only odd indices of pattarange (1, 3, 5...) are read; calculateTotal uses
                    // the same stepping. int.Parse throws if either range field is not numeric.
                    for (int i = 1; i < pattarange.Length; i = i + 2)
                    {
                        if (pattarange[i].toField.text.Length > 1)
                        {
                            int toNum = int.Parse(pattarange[i].toField.text);
                            int fromNum = int.Parse(pattarange[i].fromField.text);
                            // Names longer than 3 characters pad each number to three digits, so a
                            // range of 7 to 9 sends "007,008,009,". Shorter names pad to two
                            // digits, so 7 becomes "07".
                            if (pattarange[i].pattaName.Length > 3)
                            {
                                for (int j = fromNum; j <= toNum; j++)
                                {
                                    str = j.ToString();
                                    if (j < 10)
                                    {
                                        str = "00" + j.ToString();
                                    }
                                    else if (j < 100)
                                    {
                                        str = "0" + j.ToString();
                                    }
                                    infoToSend = infoToSend + str + ",";
                                    onetosend += pattarange[i].pattaName;
                                    qtytosend = qtytosend + TmainLogic.multiplier.ToString() + ",";
                                }
                            }
                            else
                            {
                                for (int j = fromNum; j <= toNum; j++)
                                {
                                    str = j.ToString();
                                    if (j < 10)
                                    {
                                        str = "0" + j.ToString();
                                    }
                                    infoToSend = infoToSend + str + ",";
                                    onetosend += pattarange[i].pattaName;
                                    qtytosend = qtytosend + TmainLogic.multiplier.ToString() + ",";
                                }
                            }
                        }
                    }
                    Debug.Log(infoToSend);
                    TmainLogic.saveButton.interactable = false;

                }
                else if (TmainLogic.sceneNum == 2)
                {
                    string pString = "";
                    string infoTosend = "";
                    string aNames = "";
                    foreach (KeyValuePair<string, int> entry in TmainLogic.betvalue)
                    {
                        pString += entry.Key + ",";
                        infoTosend += entry.Value.ToString() + ",";
                        // The code sent is the two-digit index of the key's first character in
                        // alphaNames, followed by the key's last two characters. For example, if
                        // that index is 2 and the key ends in "45", "0245" is sent.
                        int alpha = TmainLogic.alphaNames.IndexOf(entry.Key[0].ToString());
                        if (alpha < 10)
                        {
                            aNames = "0" + alpha.ToString() + entry.Key.Substring(entry.Key.Length - 2);
                        }
                        else
                        {
                            aNames = alpha.ToString() + entry.Key.Substring(entry.Key.Length - 2);
                        }
                        infoToSend = infoToSend + aNames + ",";
                        qtytosend += entry.Value.ToString() + ",";
                        onetosend += "A,";
                    }
                    TmainLogic.saveButton.interactable = false;
                    Debug.Log(infoToSend);
                }
                else
                {
                    // Scene 1 sends each betvalue key as the number and its count as the quantity.
                    foreach (KeyValuePair<string, int> entry in TmainLogic.betvalue)
                    {
                        infoToSend = infoToSend + entry.Key + ",";
                        qtytosend = qtytosend + entry.Value.ToString() + ",";
                        onetosend += "A,";
                        TmainLogic.saveButton.interactable = false;
                    }
                }

                // The stored delete list is emptied before new tickets are saved. It is written
                // again only when saving finishes: by advanceEnum for advance bets, or by
                // sendInfoAPI for a single ticket.
                if (advancebet.selectedTimes.Count > 0)
                {
                    advBetDelete = "";
                    TmainLogic.touchDisable.SetActive(true);
                    if (TmainLogic.sceneNum == 1)
                    {
                        PlayerPrefs.SetString("thousandAdv", null);
                    }
                    else
                    {
                        PlayerPrefs.SetString("HocadvBet", null);
                    }
                    advanceBetSend();
                }
                else
                {
                    TmainLogic.touchDisable.SetActive(true);
                    advBetDelete = "";
                    if (TmainLogic.sceneNum == 1)
                    {
                        PlayerPrefs.SetString("thousandAdv", null);
                    }
                    else
                    {
                        PlayerPrefs.SetString("HocadvBet", null);
                    }
                    TmainLogic.saveButton.interactable = false;
                    TmainLogic.touchDisable.SetActive(true);
                    StartCoroutine(ticketInfAPI());
                }
            }
            else
            {
                TmainLogic.clearFunc();
            }
        }
    }



    public void calculateTotal()
    {
        // Each field filled to its limit adds one multiplier, and each odd range adds nums times
        // the multiplier. For example, with multiplier 2, two full fields and a range of 5 give
        // 2*2 + 5*2 = 14.
        TmainLogic.betMoney = 0;
        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].inputfield.text.Length == fields[i].limit)
            {
                TmainLogic.betMoney += TmainLogic.multiplier;
            }
        }

        for (int i = 1; i < pattarange.Length; i = i + 2)
        {
            if (pattarange[i].nums > 0)
            {
                TmainLogic.betMoney += pattarange[i].nums * TmainLogic.multiplier;
            }
        }
        // The shown total is multiplied only when two or more advance times are selected. With 14
        // and 3 times it reads 42; with one time it reads 14.
        if(advancebet.selectedTimes.Count > 1)
        {
            TmainLogic.betText.text = (TmainLogic.betMoney * advancebet.selectedTimes.Count).ToString();
        }
        else
        {
            TmainLogic.betText.text = TmainLogic.betMoney.ToString();
        }
    }

    public void dayAdjust()
    {
        // The selected index is kept across the rebuild so the chosen day stays chosen.
        int dayValue = day.value;
        // Month index 1 gets 29 entries (01 to 29), months in dayContain get 31, and all others
        // get 30.
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int i = 1; i < 30; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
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
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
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
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                }
            }
            day.value = dayValue;
        }
    }

    public void resultsOpen()
    {
        gifObj.SetActive(false);
        resultPanel.SetActive(true);
        // The month dropdown is zero-based, so the current month number minus one selects it.
        month.value = DateTime.Now.Month - 1;
        viewButton.interactable = true;
        try
        {
            timeSelect.interactable = true;
        }
        catch { }
        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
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
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                }
            }
        }

        // Selects today by zero-based index. On the first of the month the index is 0, and the
        // caption label is written directly.
        day.value = DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }

        // Scene 1 hands the results view to rApk, while other scenes fetch the list view for the
        // chosen date.
        if (TmainLogic.sceneNum == 1)
        {
            rApk.resultsOpen();
        }
        else
        {
            StartCoroutine(otherResultsFunc());
        }

    }

    public void dateChange()
    {
        // Scene 2 uses the grid view filled by resultsFunc, and every other scene uses the list
        // from otherResultsFunc.
        if (TmainLogic.sceneNum == 2)
        {
            StartCoroutine(resultsFunc());
        }
        else
        {
            StartCoroutine(otherResultsFunc());
        }
    }

    //Advance Bet Begins

    void advanceBetSend()
    {
        // About 3 seconds are allowed per advance ticket before the 15-second lock. For example, 4
        // times need 12 < timer - 15, so the timer must be above 27 seconds; otherwise the prompt
        // is shown and the bet is cleared.
        if (((advancebet.selectedTimes.Count) * 3) < (timer - 15))
        {
            StartCoroutine(advanceEnum());
        }
        else
        {
            advancePrompt.SetActive(true);
            TmainLogic.clearFunc();
            TmainLogic.saveButton.interactable = true;
            TmainLogic.touchDisable.SetActive(false);
        }

    }

    IEnumerator advanceEnum()
    {
        timeTotal = "";
        // Tickets are sent one after another. Each ticketInfAPI call chains to sendInfoAPI, which
        // sets taskdone, and the loop yields a frame at a time until then.
        for (int i = 0; i < advancebet.selectedTimes.Count; i++)
        {
            taskdone = false;
            StartCoroutine(ticketInfAPI());

            while (!taskdone)
            {
                yield return null;
            }
        }
        // The collected ticket numbers are stored under the scene's key so deleteticket can cancel
        // the whole batch.
        if (TmainLogic.sceneNum == 1)
        {
            PlayerPrefs.SetString("thousandAdv", advBetDelete);
        }
        else
        {
            PlayerPrefs.SetString("HocadvBet", advBetDelete);
        }
        

        TmainLogic.deleteButton.interactable = true;
        TmainLogic.saveButton.interactable = true;
        TmainLogic.touchDisable.SetActive(false);
        // Resets the draw-time index so the next advance submission starts from the first selected
        // time.
        advanceDate = 0;
        TmainLogic.clearFunc();
    }


    //Advance bet Ends
    public void gifDone()
    {
        anim.gameObject.SetActive(false);
        ticketInfoText.SetActive(false);
    }

   

    IEnumerator searchResultFunc()
    {
        TmainLogic.touchDisable.SetActive(true);

        // Copies the draw time that was current when polling started.
        checkTime = datevalue1;
        Debug.Log(checkTime);
        int wait;
        // Waits 2 seconds in scene 2 and 20 seconds elsewhere before asking the server for the new
        // result.
        if (TmainLogic.sceneNum == 2)
        {
            wait = 2;
        }
        else
        {
            wait = 20;
        }
        yield return new WaitForSeconds(wait);

        // Setting oneTime makes lastfiveAPI run its post-draw branch, which either reloads scene 1
        // or polls again.
        oneTime = true;
        StartCoroutine(lastfiveAPI());
        StartCoroutine(balanceAPI());
    }


    IEnumerator resultShowOut()
    {
        yield return new WaitForSeconds(1);
        animationObj.SetActive(false);
    }

    IEnumerator resultCloseCor()
    {
        yield return new WaitForSeconds(6);
        // Closes the results panel six seconds after this coroutine starts.
        exitResults();
        animationObj.SetActive(false);
    }

    public void deleteticket()
    {
        Debug.Log(PlayerPrefs.GetString("thousandAdv"));
        if (TmainLogic.sceneNum == 1)
        {
            TmainLogic.touchDisable.SetActive(true);
            // A comma in the stored value means it is a list from an advance submission, which is
            // cancelled ticket by ticket. A value without one is a single ticket number.
            if (PlayerPrefs.GetString("thousandAdv").Contains(","))
            {
                StartCoroutine(deleteTicketAdvance());
            }
            else
            {
                // The newest receipt file by creation time is taken as the one for this ticket.
                // cancelBetAPI renames it once the cancel succeeds.
                var receipts = new DirectoryInfo(Application.dataPath + "/printHistory/thousand/").GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
                TmainLogic.printObj.path = receipts[0].DirectoryName + "/" + receipts[0].Name;
                StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("thousandAdv"), true));
            }
        }
        else
        {
            TmainLogic.touchDisable.SetActive(true);
            if (PlayerPrefs.GetString("HocadvBet").Contains(","))
            {
                StartCoroutine(deleteTicketAdvance());
            }
            else
            {
                Debug.Log("ran");
                var receipts = new DirectoryInfo(Application.dataPath + "/printHistory/hockey/").GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
                TmainLogic.printObj.path = receipts[0].DirectoryName + "/" + receipts[0].Name;
                StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("HocadvBet"), true));
            }
        }

    }

    IEnumerator deleteTicketAdvance()
    {
        Debug.Log(PlayerPrefs.GetString("HocadvBet"));
        if (TmainLogic.sceneNum == 1)
        {

            // The stored list ends in a comma, so the last split element is empty; the Length > 3
            // test skips it.
            string[] deleteTicketArray = PlayerPrefs.GetString("thousandAdv").Split(char.Parse(","));

            // Receipts sorted newest first are paired with ticket numbers by position. The path is
            // set before each cancel so cancelBetAPI renames the matching file.
            var receipts = new DirectoryInfo(Application.dataPath + "/printHistory/thousand/").GetFiles().OrderByDescending(p => p.CreationTime).ToArray();

            DateTime checkTimes1 = datevalue1.AddMinutes(15);

            for (int i = 0; i < deleteTicketArray.Length; i++)
            {
                if (i < receipts.Length)
                {
                    TmainLogic.printObj.path = receipts[i].DirectoryName + "/" + receipts[i].Name;
                }
                // A ticket is cancelled only when its receipt was created less than 15 minutes
                // after checkTimes1 (next draw plus 15 minutes). When it is skipped, the wait loop
                // passes at once only if taskdone is still true from the step before.
                if (deleteTicketArray[i].Length > 3 && ((receipts[i].CreationTime - checkTimes1).TotalMinutes < 15))
                {
                    taskdone = false;

                    StartCoroutine(cancelBetAPI(deleteTicketArray[i], false));
                }
                while (!taskdone)
                {
                    yield return null;
                }
            }
            // Both the stored list and the delete button are reset after the loop, because
            // cancelBetAPI clears them only when delOne is true.
            PlayerPrefs.SetString("thousandAdv", null);
            TmainLogic.deleteButton.interactable = false;
            TmainLogic.touchDisable.SetActive(false);
        }
        else
        {
            string[] deleteTicketArray = PlayerPrefs.GetString("HocadvBet").Split(char.Parse(","));

            string pathDirDelete = Application.dataPath + "/printHistory/hockey/";
            DateTime checkTimes1 = datevalue1.AddMinutes(15);
            DirectoryInfo printDir = new DirectoryInfo(pathDirDelete);
            var receipts = printDir.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            for (int i = 0; i < deleteTicketArray.Length; i++)
            {
                if (i < receipts.Length)
                {
                    TmainLogic.printObj.path = receipts[i].DirectoryName + "/" + receipts[i].Name;
                }

                if (deleteTicketArray[i].Length > 3 && (((receipts[i].CreationTime - checkTimes1).TotalMinutes < 15)))
                {
                    taskdone = false;

                    StartCoroutine(cancelBetAPI(deleteTicketArray[i], false));
                }
                while (!taskdone)
                {
                    yield return null;
                }
            }

            PlayerPrefs.SetString("HocadvBet", null);
            TmainLogic.deleteButton.interactable = false;
            TmainLogic.touchDisable.SetActive(false);
        }

    }

    public void claimPointsFunc()
    {

        // youWin is set only by a winning scan. It is cleared before the request, and
        // claimPointsApi sets it back on a network error so the claim can be tried again.
        if (youWin == true)
        {
            Debug.Log("Ran");
            StartCoroutine(claimPointsApi());
            youWin = false;
        }
        else
        {
            scanNum.text = "";
        }
    }



    IEnumerator claimPointsApi()
    {
        claimpointsArray reqArray = new claimpointsArray();

        // Removes newlines and spaces that a scanner may add, so the ticket number in the query
        // string is bare.
        sendTic = sendTic.Replace("\n", string.Empty).Trim();
        sendTic = sendTic.Replace(" ", string.Empty).Trim();
        // Scene 3 uses its own claim endpoint and shows the balance with default formatting. Other
        // scenes use "f0", which shows no decimals.
        if (TmainLogic.sceneNum == 3)
        {
            Debug.Log(loginID.url + "Fun_sp_update_ticket_desktop/?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
            UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_sp_update_ticket_desktop/?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
            yield return www.SendWebRequest();
            if (www.error != null)
            {
                youWin = true;
                yield break;
            }

            string wrapjson = "{\"Get_ClaimDetails_Result\":" + www.downloadHandler.text + "}";

            Debug.Log(www.downloadHandler.text);

            reqArray = JsonUtility.FromJson<claimpointsArray>(wrapjson);

            // The new balance is read from the first element of the wrapped array.
            TmainLogic.mainMoney = reqArray.Get_ClaimDetails_Result[0].Balance;
            TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();

            scanNum.text = "";

        }
        else
        {
            Debug.Log(loginID.url + "Fun_sp_update_ticket/?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
            Debug.Log(sendTic);
            UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_sp_update_ticket/?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
            yield return www.SendWebRequest();
            if (www.error != null)
            {
                youWin = true;
                yield break;
            }

            string wrapjson = "{\"Get_ClaimDetails_Result\":" + www.downloadHandler.text + "}";

            Debug.Log(www.downloadHandler.text);

            reqArray = JsonUtility.FromJson<claimpointsArray>(wrapjson);

            TmainLogic.mainMoney = reqArray.Get_ClaimDetails_Result[0].Balance;
            TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString("f0");

            scanNum.text = "";
        }
    }

    public void scanApiFunc()
    {
        StartCoroutine(scanAPI(sendTic));
    }

    [Serializable]
    public class balanceclass
    {
        public float BALANCE_POINTS;
    }

    [Serializable]
    public class balanceclassArray
    {
        public balanceclass[] api_result;
    }


    IEnumerator balanceAPI()
    {
        balanceclassArray reqArray = new balanceclassArray();
        using UnityWebRequest www = UnityWebRequest.Get(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        Debug.Log(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        // After 10 seconds the request fails with an error, which sends the player back to scene 0
        // with the network message set.
        www.timeout = 10;
        yield return www.SendWebRequest();



        Debug.Log(www.downloadHandler.text);
        string wrapjson = "{\"api_result\":" + www.downloadHandler.text + "}";
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            reqArray = JsonUtility.FromJson<balanceclassArray>(wrapjson);

            TmainLogic.mainMoney = reqArray.api_result[0].BALANCE_POINTS;
            mainMoneyText.text = TmainLogic.mainMoney.ToString("f0");
        }
    }

    [Serializable]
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

    [Serializable]
    public class lastfiveObj
    {
        public lastfive[] api_result;
    }

    /// <summary>
    /// Refreshes the scene after load and after each draw. It sets the next draw time and timer,
    /// fills the result labels, decides whether a new draw has arrived, and finally fetches bonus
    /// data.
    /// </summary>
    public IEnumerator lastfiveAPI()
    {
        lastfiveObj reqArray = new lastfiveObj();

        using UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        Debug.Log(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        www.timeout = 10;
        yield return www.SendWebRequest();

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
            // The delete button and the scene-1 stored list are reset on every successful refresh,
            // in every scene.
            TmainLogic.deleteButton.interactable = false;
            PlayerPrefs.SetString("thousandAdv", null);

            reqArray = JsonUtility.FromJson<lastfiveObj>(wrapjson);

            mainMoneyText.text = TmainLogic.mainMoney.ToString("f0");
            // Row 0 is treated as the newest draw, and its DrawID and times drive the rest of this
            // method.
            currentdrawid = reqArray.api_result[0].DrawID;
            DateTime currentDateTime = DateTime.Now;
            // For example, a drawtimeFULL of 10:30 gives a next draw at 10:45. Its "h:mm" text
            // (12-hour, no AM/PM) becomes the next-draw label.
            datevalue1 = DateTime.Parse(reqArray.api_result[0].drawtimeFULL).AddMinutes(15);


            datetimeThree = datevalue1.ToString("h:mm");
            datevalueSix = datevalue1;
            nextDrawText.text = datetimeThree;
            if (TmainLogic.sceneNum == 1)
            {
                currentDraw.text = DateTime.Parse(reqArray.api_result[0].drawtime).ToString("h:mm");
                if (PlayerPrefs.GetString("thousandAdv").Length < 2)
                {
                    TmainLogic.deleteButton.interactable = false;
                }

                results.Clear();

                for (int j = 0; j < resultText.Length; j++)
                {
                    resultText[j].color = Color.black;
                    resultText[j].text = "";
                }


                // Every comma-separated entry from every row is collected and sorted as strings,
                // then written into resultText in that order. resultText needs at least as many
                // labels as there are entries.
                for (int i = 0; i < reqArray.api_result.Length; i++)
                {
                    string[] rest = reqArray.api_result[i].result.Split(char.Parse(","));
                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (!string.IsNullOrWhiteSpace(rest[j]))
                        {
                            results.Add(rest[j]);
                        }
                    }

                }

                results.Sort();

                int.Parse(TmainLogic.initialsSeries);




                for (int i = 0; i < results.Count; i++)
                {
                    resultText[i].text = results[i];
                }
            }
            else if (TmainLogic.sceneNum == 2)
            {
                Debug.Log(PlayerPrefs.GetString("TitosadvBet"));
                if (PlayerPrefs.GetString("TitosadvBet") == "")
                {
                    TmainLogic.deleteButton.interactable = false;
                }
                currentDraw.text = reqArray.api_result[0].drawtime;
                results.Clear();
                for (int j = 0; j < resultText.Length; j++)
                {
                    resultText[j].text = "";
                }

                // Only the first two rows are used. An entry's first three characters give the
                // resultText slot and the rest is shown, so "007123" puts "123" in slot 7. Only
                // the first entry for a slot is kept.
                for (int i = 0; i < 2; i++)
                {
                    string[] rest = reqArray.api_result[i].result.Split(char.Parse(","));
                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (!string.IsNullOrWhiteSpace(rest[j]))
                        {
                            results.Add(rest[j]);
                        }
                    }

                }


                for (int i = 0; i < resultText.Length; i++)
                {
                    resultText[i].text = "";
                }

                foreach (string entry in results)
                {
                    int serial = int.Parse(entry.Substring(0, 3));
                    if (resultText[serial].text == "")
                    {
                        resultText[serial].text = entry.Substring(3);
                    }
                }


            }
            else
            {
                if (PlayerPrefs.GetString("HocadvBet") == "")
                {
                    TmainLogic.deleteButton.interactable = false;
                }
                // Scene 3 shows the newest row's breakdown fields and lists each row as its draw
                // time followed by its result.
                straight.text = reqArray.api_result[0].STRAIGHT;
                box.text = reqArray.api_result[0].BoxString;
                sp.text = reqArray.api_result[0].SP;
                bp.text = reqArray.api_result[0].BP;
                fp.text = reqArray.api_result[0].FP;
                lastdraw.text = reqArray.api_result[0].drawtime;

                for (int i = 0; i < reqArray.api_result.Length; i++)
                {
                    resultText[i].text = reqArray.api_result[i].drawtime + "  " + reqArray.api_result[i].result;
                }

                resultNum = reqArray.api_result[0].result;
            }

            // Seconds from now to the next draw. If that time has already passed, 898 seconds are
            // used so the countdown keeps running.
            timer = (datevalue1 - currentDateTime).TotalSeconds;

            if (timer < 0)
            {
                timer = 898;
            }

            // Before 07:45 local time the scene at build index 4 is loaded.
            var openingTime = TimeSpan.Parse("07:45");
            var timeNow = DateTime.Now.TimeOfDay;
            if (openingTime > timeNow)
            {
                SceneManager.LoadScene(4);
            }

            TmainLogic.touchDisable.SetActive(false);
            localRoundCount = datevalue2.Minute;
            if (firstDone == false)
            {
                hockeyCheck = datevalue1;
                firstDone = true;
            }
            // After a draw: scene 2 hides the animation; other scenes reload scene 1 once the next
            // draw time differs from the first one seen, and otherwise poll again through
            // searchResultFunc.
            if (oneTime == true)
            {
                Debug.Log("dsjdsdds");
                if (TmainLogic.sceneNum == 2)
                {
                    StartCoroutine(resultShowOut());
                }
                else if (datevalue1 != hockeyCheck)
                {
                    SceneManager.LoadScene(1);
                }
                else
                {
                    StartCoroutine(searchResultFunc());
                }
                oneTime = false;
            }
            StartCoroutine(bonusNumber());

        }
    }

    [Serializable]
    public class bonusClass
    {
        public string drawid;
        public string number;
        public string wintype;


    }

    [Serializable]
    public class bonusClasses
    {
        public bonusClass[] bonus;
    }

    IEnumerator bonusNumber()
    {
        bonusClasses reqArray = new bonusClasses();

        // The wrapper is finished only after the response arrives, giving {"bonus": [...]}.
        string wrapjson = "{\"bonus\":";

        using UnityWebRequest bonusGet = UnityWebRequest.Get(loginID.url + "Get_WinType_details?drawid=" + currentdrawid);
        Debug.Log(loginID.url + "Get_WinType_details?drawid=" + currentdrawid);
        yield return bonusGet.SendWebRequest();
        if (bonusGet.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + bonusGet.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            Debug.Log(bonusGet.downloadHandler.text);
            wrapjson = wrapjson + bonusGet.downloadHandler.text + "}";
            reqArray = JsonUtility.FromJson<bonusClasses>(wrapjson);
            // The try block catches any exception here, for example an empty bonus array, so a
            // failed lookup leaves the labels as they are.
            try
            {
                for (int i = 0; i < resultText.Length; i++)
                {
                    Debug.Log(resultText[i].text + "  " + reqArray.bonus[0].number);
                    // Labels are matched with a leading space because entries split from the
                    // comma-separated result keep the space after each comma.
                    if (resultText[i].text == " " + reqArray.bonus[0].number)
                    {
                        // A 1X bonus is left unmarked. Other types turn the matching label red and
                        // append the type to both the label and the same index in results.
                        if (reqArray.bonus[0].wintype != "1X")
                        {
                            Debug.Log(resultText[i].text + " asfsfsfsdf " + reqArray.bonus[0].number);
                            results[i] = " " + reqArray.bonus[0].number + " " + reqArray.bonus[0].wintype;
                            resultText[i].text = reqArray.bonus[0].number + " " + reqArray.bonus[0].wintype;
                            resultText[i].color = Color.red;
                        }

                    }
                    if (reqArray.bonus[0].wintype == "2X")
                    {
                        twox.SetActive(true);
                    }
                    else if (reqArray.bonus[0].wintype == "3X")
                    {
                        threex.SetActive(true);
                    }
                }
            }
            catch { }
        }
    }

    IEnumerator hockeyGame()
    {
        // Waits 2 seconds, then calls kickMain's entry method.
        yield return new WaitForSeconds(2);
        kickMain.kickMainFunc();
    }

    [Serializable]
    public class ticketNum
    {
        public string TicketNumber;
    }

    [Serializable]
    public class resultInfo
    {
        public float Balance;
        public string Status;
        public string redt;
    }

    IEnumerator ticketInfAPI()
    {
        ticketNum reqArray = new ticketNum();
        // Asks the server for a new ticket number before sendInfoAPI posts the bet under it.
        UnityWebRequest ticketInfGet = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        Debug.Log(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return ticketInfGet.SendWebRequest();
        if (ticketInfGet.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + ticketInfGet.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            reqArray = JsonUtility.FromJson<ticketNum>(ticketInfGet.downloadHandler.text);
            ticketNumPrintstr = reqArray.TicketNumber;
            // The prefix length is added so scanAuto accepts this ticket's printed code.
            ticketNumLength = ticketNumPrintstr.Length + 3;
            // This coroutine does not set taskdone itself; sendInfoAPI sets it when the post
            // completes.
            StartCoroutine(sendInfoAPI(reqArray.TicketNumber));
        }
    }

    IEnumerator sendInfoAPI(string ticketNumber)
    {


        string drawTime;
        // Advance bets take the next selected time, reformatted as 24-hour "HH:mm", and advance
        // the index. A single bet uses the upcoming draw from datevalueSix.
        if (advancebet.selectedTimes.Count > 0)
        {
            drawTime = DateTime.Parse(advancebet.selectedTimes[advanceDate]).ToString("HH:mm");
            advanceDate++;
            Debug.Log(advanceDate);
        }
        else
        {
            Debug.Log(datevalueSix);
            drawTime = datevalueSix.ToString("HH:mm");
        }
        resultInfo returnArray = new resultInfo();
        WWWForm form = new WWWForm();


        Debug.Log(drawTime);

        form.AddField("drawtime", drawTime);
        Debug.Log(int.Parse(currentdrawid) + 1);
        // The draw being bet on is the one after the newest result. For example, a currentdrawid
        // of "5120" posts 5121. The same id is posted for every ticket of an advance batch.
        form.AddField("drawid", (int.Parse(currentdrawid) + 1));
        Debug.Log(loginID.logedId);
        form.AddField("retailerid", loginID.logedId);
        Debug.Log(ticketNumber);
        form.AddField("ticketnumber", ticketNumber);
        Debug.Log(TmainLogic.betMoney);
        form.AddField("totalqty", TmainLogic.betMoney);
        if (TmainLogic.sceneNum == 1)
        {
            // Scene 1 posts points as quantity times its multiplier of 2, so a betMoney of 14
            // posts 28. Other scenes post betMoney for both values.
            form.AddField("totalpoints", (TmainLogic.betMoney * TmainLogic.multiplier).ToString());
        }
        else
        {
            form.AddField("totalpoints", TmainLogic.betMoney);
        }
        Debug.Log(infoToSend);
        form.AddField("number", infoToSend);
        Debug.Log(qtytosend);
        form.AddField("qty", qtytosend);
        Debug.Log(onetosend);
        form.AddField("point", onetosend);
        Debug.Log(infoToSend);
        form.AddField("numbers1", infoToSend);
        Debug.Log(onetosend);
        form.AddField("setnames", onetosend);
        Debug.Log(imei);
        form.AddField("IMEIno", imei);

        UnityWebRequest www = UnityWebRequest.Post(loginID.url + "SaveTicket_advance10/", form);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);

        if (www.error != null) // returns network error
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            returnArray = JsonUtility.FromJson<resultInfo>(www.downloadHandler.text);
            if (www.error != null)
            {
                Debug.Log("Error" + www.error);
                loginID.networkError = "Slow Connection Detected";
                SceneManager.LoadScene(0);
            }
            else
            {
                // Any status other than "False" counts as saved. The balance is updated, the
                // number is added to the delete list, and a receipt file is written for later
                // cancellation.
                if (returnArray.Status != "False")
                {
                    TmainLogic.mainMoney = returnArray.Balance;
                    TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();
                    if (TmainLogic.sceneNum == 1)
                    {
                        allVal.lastBelnorio = ticketNumber;
                    }


                    string betId = returnArray.redt;
                    advBetDelete = advBetDelete + ticketNumber + ",";

                    TmainLogic.printObj.GenerateFile(ticketNumber, drawTime, betId);
                    oneTime = false;
                    ticketNumPrint.text = ticketNumber;
                    if (TmainLogic.sceneNum == 3)
                    {
                        lastPoints.text = TmainLogic.betMoney.ToString();

                        allVal.lastHockey = ticketNumber;
                    }
                }
                else
                {
                    ticketNumPrint.text = "Ticket Not Saved";
                    if (TmainLogic.sceneNum == 2)
                    {
                        lastPoints.text = "";
                    }
                }

                Debug.Log(advancebet.selectedTimes.Count);
                // Only a single-ticket submission finishes here and stores its ticket number for
                // deletion. Advance batches finish in advanceEnum after the last ticket.
                if (advancebet.selectedTimes.Count == 0)
                {
                    
                    betSentPrompt.SetActive(true);
                    advBetDelete = "";
                    Debug.Log("ranAdv????");
                    if (TmainLogic.sceneNum == 1)
                    {
                        PlayerPrefs.SetString("thousandAdv", ticketNumber);
                    }
                    else
                    {
                        PlayerPrefs.SetString("HocadvBet", ticketNumber);
                    }
                    Debug.Log("dvfnjkfndjkvv");

                    
                    TmainLogic.clearFunc();
                    
                    TmainLogic.touchDisable.SetActive(false);
                    advancebet.clearAll();
                    
                    TmainLogic.deleteButton.interactable = true;

                    if (TmainLogic.sceneNum == 2)
                    {
                        advancebet.allButton.interactable = false;
                    }
                    TmainLogic.saveButton.interactable = true;
                }
                // Setting this releases advanceEnum's wait, whether the server saved the ticket or
                // returned "False".
                taskdone = true;
            }
        }
    }

    [Serializable]
    public class scanclass
    {
        public string Message;
        public float Winning_points;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
        public string wINNINGnUMBER;
        public string wintype;

    }

    [Serializable]
    public class scanObj
    {
        public scanclass[] Get_TICKETDETAILS_Result;
    }

    IEnumerator scanAPI(string sendTic)
    {
        // The parameter hides the sendTic field, so this cleaning affects only this request.
        sendTic = sendTic.Replace("\n", string.Empty).Trim();
        sendTic = sendTic.Replace(" ", string.Empty).Trim();
        scanObj reqArray = new scanObj();
        UnityWebRequest www = UnityWebRequest.Get(loginID.url + "fun_get_ticketdetails?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
        Debug.Log(loginID.url + "fun_get_ticketdetails?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
        yield return www.SendWebRequest();

        string wrapjson = "{\"Get_TICKETDETAILS_Result\":" + www.downloadHandler.text + "}";

        Debug.Log(www.downloadHandler.text);

        if (www.error != null) // returns network error
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            // messageArray stays two nulls when winningpoints is positive. A null first element
            // therefore selects the winning branch below.
            string[] messageArray = new string[2];
            reqArray = JsonUtility.FromJson<scanObj>(wrapjson);
            if (reqArray.Get_TICKETDETAILS_Result[0].winningpoints <= 0)
            {
                // Only the text before the first comma of Message is compared, so "No
                // Winning.,..." matches "No Winning.".
                messageArray = reqArray.Get_TICKETDETAILS_Result[0].Message.Split(char.Parse(","));
            }
            if (TmainLogic.sceneNum == 2)
            {
                winPanel.SetActive(false);
            }
            anim.SetActive(true);
            if (messageArray[0] == "Ticket already claimed")
            {
                winImage.sprite = alreadyClaimed;
                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
                winText.text = "";
                textIm.sprite = alreadyText;
                ticketInfoText.SetActive(true);
                scanText.text = reqArray.Get_TICKETDETAILS_Result[0].Message + " " + sendTic;
            }
            else if (messageArray[0] == null)
            {
                // Scene 3 gets its win breakdown from winapi, while other scenes build it from the
                // rows returned here.
                if (TmainLogic.sceneNum == 3)
                {
                    StartCoroutine(winapi(sendTic));
                }
                else
                {
                    winPanel.SetActive(true);
                    textIm.sprite = winImtext;

                    winImage.sprite = null;
                    int winningPoints = 0;
                    string winningNumbers = "";
                    int rectHeight = 0;
                    string wintypeWin = "";
                    for (int i = 0; i < reqArray.Get_TICKETDETAILS_Result.Length; i++)
                    {
                        // 2X and 3X rows show their number followed by the type, and other rows
                        // show only the number. Points from all rows are summed.
                        if (reqArray.Get_TICKETDETAILS_Result[i].wintype == "2X")
                        {
                            wintypeWin = reqArray.Get_TICKETDETAILS_Result[i].number + " " + reqArray.Get_TICKETDETAILS_Result[i].wintype;
                        }
                        else if (reqArray.Get_TICKETDETAILS_Result[i].wintype == "3X")
                        {
                            wintypeWin = reqArray.Get_TICKETDETAILS_Result[i].number + " " + reqArray.Get_TICKETDETAILS_Result[i].wintype;
                        }
                        else
                        {
                            wintypeWin = reqArray.Get_TICKETDETAILS_Result[i].number;
                        }
                        Debug.Log(reqArray.Get_TICKETDETAILS_Result[i].number);
                        Debug.Log(reqArray.Get_TICKETDETAILS_Result[i].number.Substring(0, 1));
                        winningNumbers += wintypeWin;
                        winningPoints += reqArray.Get_TICKETDETAILS_Result[i].winningpoints;
                        // Each winning row adds 50 to the text area height, so three rows give
                        // 150.
                        rectHeight += 50;
                    }
                    winText.text = winningNumbers;
                    textIm.sprite = winImtext;

                    youWin = true;
                    scanText.text = "Win Points : " + winningPoints;
                    textrect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectHeight);

                    Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
                    ticketInfoText.SetActive(true);
                }
            }

            else if (messageArray[0] == "No Winning.")
            {
                textIm.sprite = lostText;
                winImage.sprite = lost;
                winText.text = "";

                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
                ticketInfoText.SetActive(false);
            }
            else if (messageArray[0] == "Ticket is Cancelled.")
            {
                textIm.sprite = deleteText;
                winImage.sprite = deleted;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messageArray[0] == "Invalid Ticket.")
            {
                winImage.sprite = invalid;
                textIm.sprite = invalidtext;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messageArray[0] == "Result not declared yet.")
            {
                textIm.sprite = notDecText;
                winImage.sprite = notDeclared;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messageArray[0] == "Invalid Counter.")
            {
                textIm.sprite = invalidtext;
                winImage.sprite = counter;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
            }
        }
    }

    [Serializable]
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

    [Serializable]
    public class resultsApi
    {
        public resultApi[] api_result;
    }

    IEnumerator resultsFunc()
    {
        resultsApi reqArray = new resultsApi();
        // The date is built from the dropdown labels with "20" in front of the year, so a year
        // label of "24" with "05" and "09" queries 2024-05-09.
        UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return www.SendWebRequest();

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
            reqArray = JsonUtility.FromJson<resultsApi>(wrapjson);
            for (int i = 0; i < resultsText.Length; i++)
            {
                resultsText[i].text = "";
            }
            timeSelect.options.Clear();

            string drawResult = "";
            List<string> timesList = new List<string>();
            results.Clear();
            resultsData.Clear();
            // Rows are grouped in threes, each group keyed by its first row's time, so rows 0 to 2
            // form one entry. The row count must be a multiple of 3, and Dictionary.Add throws if
            // two groups share a time.
            for (int i = 0; i < reqArray.api_result.Length; i = i + 3)
            {
                for (int k = i; k < (i + 3); k++)
                {
                    drawResult += reqArray.api_result[k].result;
                }
                string times = DateTime.Parse(reqArray.api_result[i].drawtimeFULL).ToString("hh:mm tt");
                resultsData.Add(times, drawResult);
                timesList.Add(times);
                timeSelect.options.Add(new TMP_Dropdown.OptionData(times));
                drawResult = "";
            }

            // Builds ten strings by taking every tenth row from offset i. For example, "result0"
            // joins rows 0, 10, 20..., each prefixed with "(  " and its time, which
            // indiresultPress splits on.
            for (int i = 0; i < 10; i++)
            {
                for (int j = i; j < reqArray.api_result.Length; j = j + 10)
                {
                    string times = DateTime.Parse(reqArray.api_result[j].drawtimeFULL).ToString("hh:mm tt");
                    drawResult += "(  " + times;
                    drawResult += reqArray.api_result[j].result;
                }
                resultsData.Add("result" + i.ToString(), drawResult);
                Debug.Log(drawResult);
                drawResult = "";
            }
            // The first time group is shown when results first open.
            string[] numbers = resultsData[timesList[0]].Split(char.Parse(","));

            for (int i = 0; i < numbers.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(numbers[i]))
                {
                    results.Add(numbers[i]);
                }

            }

            results.Sort();

            foreach (string entry in results)
            {
                // The second and third characters give the label index. For example, an entry
                // whose characters at positions 1 and 2 are "0" and "5" is appended to
                // resultsText[5].
                char one = entry[1];
                char two = entry[2];

                string slot = one.ToString() + two.ToString();
                resultsText[int.Parse(slot)].text += entry;
                resultsText[int.Parse(slot)].color = Color.white;
            }
            timeSelectText.text = DateTime.Parse(reqArray.api_result[0].drawtimeFULL).ToString("hh:mm tt");

            currentTime.text = DateTime.Parse(reqArray.api_result[0].drawtimeFULL).ToString("hh:mm tt");
            StartCoroutine(bonusNumber());


        }
    }
    public void timeChange()
    {
        for (int i = 0; i < resultsText.Length; i++)
        {
            resultsText[i].text = "";
        }

        results.Clear();


        // The dropdown's caption must match a key in "hh:mm tt" form, because the lookup throws on
        // a missing key.
        string[] numbers = resultsData[timeSelectText.text].Split(char.Parse(","));
        for (int i = 0; i < numbers.Length; i++)
        {
            if (!string.IsNullOrWhiteSpace(numbers[i]))
            {
                results.Add(numbers[i]);
            }

        }
        results.Sort();

        foreach (string entry in results)
        {
            char one = entry[1];
            char two = entry[2];

            string slot = one.ToString() + two.ToString();
            resultsText[int.Parse(slot)].text += entry;
        }

    }

    public void indiresultPress()
    {
        if (TmainLogic.sceneNum == 1)
        {
            foreach (Transform child in indiParent.transform)
            {
                Destroy(child.gameObject);
            }

            mainPanel.SetActive(false);
            indiPanel.SetActive(true);
            timesDrop.interactable = false;
            results.Clear();
            // The pressed button's name must be a number from 0 to 9 so it selects one of the
            // "resultN" strings.
            int index = int.Parse(EventSystem.current.currentSelectedGameObject.name);

            splitarray = resultsData["result" + index.ToString()].Split(char.Parse("("));
            int cur = 0;

            Debug.Log(splitarray[0]);

            indiResultsSep curScript = null;
            // Element 0 is the text before the first "(" marker, so the loop starts at 1 and makes
            // one row per draw time.
            for (int i = 1; i < splitarray.Length; i++)
            {
                string[] resultToCheck = splitarray[i].Split(char.Parse(","));

                curScript = Instantiate(indiObj, indiParent).GetComponent<indiResultsSep>();
                for (int j = 0; j < resultToCheck.Length; j++)
                {
                    if (j > 0)
                    {
                        resultToCheck[j] = resultToCheck[j].TrimStart();
                    }
                    results.Add(resultToCheck[j]);
                }
                foreach (string entry in results)
                {
                    char one = entry[1];
                    Debug.Log(one.ToString());
                    // An entry whose second character is a digit is appended to nums[cur + 1]. Any
                    // other entry, such as one starting with the two spaces before the time,
                    // replaces nums[0].
                    if (int.TryParse(one.ToString(), out cur))
                    {
                        Debug.Log(cur);
                        Debug.Log(curScript.gameObject.name);
                        curScript.nums[cur + 1].text += entry;
                    }
                    else
                    {
                        curScript.nums[0].text = entry;
                    }

                }
                results.Clear();
            }
        }
        else
        {

            foreach (Transform child in indiParent.transform)
            {
                Destroy(child.gameObject);
            }
            foreach (Transform child in indiParentTwo.transform)
            {
                Destroy(child.gameObject);
            }

            mainPanel.SetActive(false);
            indiPanel.SetActive(true);
            timesDrop.interactable = false;
            results.Clear();
            int cur = 0;
            indiResultsSep curScript = null;
            splitarray = null;
            // Other scenes show "result0" under indiParent and "result1" under indiParentTwo,
            // keeping only the last two characters of each entry.
            for (int num = 0; num < 2; num++)
            {
                Debug.Log(resultsData["result" + num.ToString()]);
                splitarray = resultsData["result" + num.ToString()].Split(char.Parse("("));
                for (int i = 1; i < splitarray.Length; i++)
                {
                    string[] resultToCheck = splitarray[i].Split(char.Parse(","));
                    if (num == 0)
                    {
                        curScript = Instantiate(indiObj, indiParent).GetComponent<indiResultsSep>();

                    }
                    else
                    {
                        curScript = Instantiate(indiObj, indiParentTwo).GetComponent<indiResultsSep>();
                    }
                    for (int j = 0; j < resultToCheck.Length; j++)
                    {
                        if (j > 0)
                        {
                            resultToCheck[j] = resultToCheck[j].TrimStart();
                        }
                        results.Add(resultToCheck[j]);
                    }
                    foreach (string entry in results)
                    {
                        char one = entry[1];
                        if (int.TryParse(one.ToString(), out cur))
                        {
                            curScript.nums[1].text += entry.Substring(entry.Length - 2) + " ";
                        }
                        else
                        {
                            curScript.nums[0].text = entry;
                        }

                    }
                    results.Clear();
                }
            }
        }


    }


    public void exitResults()
    {
        resultPanel.SetActive(false);
        gifObj.SetActive(true);
        animationObj.SetActive(false);
    }

    public void currentPanel()
    {
        mainPanel.SetActive(true);
        indiPanel.SetActive(false);
        timesDrop.interactable = true;
    }

    IEnumerator otherResultsFunc()
    {
        resultsApi reqArray = new resultsApi();
        UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return www.SendWebRequest();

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
            reqArray = JsonUtility.FromJson<resultsApi>(wrapjson);
            // Shows the queried date in the same "20"-prefixed form used in the request.
            dateClear.text = "20" + year.options[year.value].text + " - " + month.options[month.value].text + " - " + day.options[day.value].text;

            foreach (Transform child in indiParent.transform)
            {
                Destroy(child.gameObject);
            }

            for (int i = 0; i < reqArray.api_result.Length; i++)
            {
                indiResultsSepOne curScript = Instantiate(indiObj, indiParent).GetComponent<indiResultsSepOne>();
                // Each row shows the draw time and the result without its first three characters.
                curScript.nums.text = reqArray.api_result[i].drawtime + "      " + reqArray.api_result[i].result.Substring(3);
            }
        }
    }

    [Serializable]
    public class winclass
    {
        public string Message;
        public float Winning_points;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
        public string wINNINGnUMBER;
        public string ntype;

    }

    [Serializable]
    public class winObj
    {
        public winclass[] Get_TICKETDETAILS_Result;
    }

    IEnumerator winapi(string sendTic)
    {
        winObj reqArray = new winObj();

        UnityWebRequest www = UnityWebRequest.Get(loginID.url + ("Fun_sp_get_ticket_win_details?ticketnumber=" + sendTic));
        Debug.Log(loginID.url + ("Fun_sp_get_ticket_win_details?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId));
        yield return www.SendWebRequest();
        string wrapjson = "{\"Get_TICKETDETAILS_Result\":" + www.downloadHandler.text + "}";

        Debug.Log(www.downloadHandler.text);

        reqArray = JsonUtility.FromJson<winObj>(wrapjson);


        textIm.sprite = winImtext;
        winImage.sprite = winrefHoc;
        int winningPoints = 0;
        string winningNumbers = "";
        int rectHeight = 0;
        for (int i = 0; i < reqArray.Get_TICKETDETAILS_Result.Length; i++)
        {
            Debug.Log(reqArray.Get_TICKETDETAILS_Result[i].number);
            // Each winning row adds its type, its number and a ", " separator, and its points are
            // summed for the total.
            winningNumbers += reqArray.Get_TICKETDETAILS_Result[i].ntype + " " + reqArray.Get_TICKETDETAILS_Result[i].number + ", ";
            winningPoints += reqArray.Get_TICKETDETAILS_Result[i].winningpoints;
            rectHeight += 50;
        }
        Debug.Log(winningNumbers);
        winText.text = winningNumbers;
        textIm.sprite = winImtext;

        youWin = true;

        scanText.text = "Win Points : " + winningPoints;
        textrect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectHeight);

        Debug.Log(reqArray.Get_TICKETDETAILS_Result[0].NARRATION);
        ticketInfoText.SetActive(true);
    }

    [Serializable]
    public class cancelBetclass
    {
        public string Message;
        public float Balance;
    }

    [Serializable]
    public class cancelbetarray
    {
        public cancelBetclass[] api_result;
    }


    IEnumerator cancelBetAPI(string tickNum, bool delOne)
    {
        cancelbetarray reqArray = new cancelbetarray();


        Debug.Log(loginID.url + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + tickNum);
        // The query parameter named drawid carries the ticket number being cancelled.
        UnityWebRequest www = UnityWebRequest.Get(loginID.url + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + tickNum);
        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);

        string wrapjson = "{\"api_result\":" + www.downloadHandler.text + "}";


        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            TmainLogic.touchDisable.SetActive(false);
        }
        else
        {
            reqArray = JsonUtility.FromJson<cancelbetarray>(wrapjson);

            // A message containing "over" is treated as a refused cancel, so no file is renamed
            // and the balance is not changed.
            if (reqArray.api_result[0].Message.Contains("over") == false)
            {
                // Drops the last four characters (the ".pdf" extension), so "T1.pdf" becomes "T1
                // deleted.pdf".
                string pathChange = TmainLogic.printObj.path.Substring(0, TmainLogic.printObj.path.Length - 4);
                File.Move(TmainLogic.printObj.path, pathChange + "  deleted.pdf");
                deleteTicket.SetActive(true);

                TmainLogic.mainMoney = reqArray.api_result[0].Balance;
                mainMoneyText.text = TmainLogic.mainMoney.ToString("f0");
            }




            // A single cancel clears the scene's stored ticket and the delete button here. Batch
            // cancels clear them in deleteTicketAdvance after the loop.
            if (delOne == true)
            {
                TmainLogic.touchDisable.SetActive(false);
                TmainLogic.deleteButton.interactable = false;
                if (TmainLogic.sceneNum == 3)
                {
                    PlayerPrefs.SetString("HocadvBet", null);
                }
                else
                {
                    PlayerPrefs.SetString("thousandAdv", null);
                }
            }

            oneTime = false;
        }
        // Set on both the error and success paths so deleteTicketAdvance moves to its next ticket
        // either way.
        taskdone = true;
    }

    [Serializable]

    public class statusBool
    {
        public gamesA[] games;
    }

    [Serializable]
    public class gamesA
    {
        public bool gameStatus;
        public string gameName;
    }

    IEnumerator boolApiFunc()
    {
        statusBool reqArray = new statusBool();


        UnityWebRequest www = UnityWebRequest.Get("https://status.example/getStatus");
        // Fails after 4 seconds. A failed request only logs the error and leaves the scene
        // running.
        www.timeout = 4;
        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }

        else
        {
            reqArray = JsonUtility.FromJson<statusBool>(www.downloadHandler.text);
            string gameName = "Rajeshwari";

            // When the entry whose name matches has gameStatus false, the player is sent back to
            // scene 0.
            for (int i = 0; i < reqArray.games.Length; i++)
            {
                if (reqArray.games[i].gameName == gameName)
                {
                    if (!reqArray.games[i].gameStatus)
                    {
                        SceneManager.LoadScene(0);
                    }
                }
            }
        }

    }
}
