/*
 * Builds a panel of 15-minute draw slots from MainLogic.dateValue5, lets the player pick them, and
 * writes the stake total into MainLogic.betText. Slots can be picked by typing a count, by ticking
 * all or by clearing. OnEnable rebuilds the toggles and re-ticks any whose times string is still
 * in selectedTimes, so a choice survives closing and reopening the panel. enabledObj, set by
 * OnEnable, limits numSelect and selectAll to the slots actually shown. closeAdvancePanel rebuilds
 * selectedTimes from the shown, ticked toggles before it hides mainParent.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class cardGameAdvance : MonoBehaviour
{
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public mainLogicATwo MainLogic;
    public TMP_InputField selectNums;
    public Button allButton;
    public TextMeshProUGUI totalText;
    public TextMeshProUGUI selectedText;

    /// <summary>
    /// Holds the times strings of chosen slots; OnEnable matches them against each toggle, and the
    /// handlers count them to price the bet.
    /// </summary>
    public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Number of slots shown by the last OnEnable; delect and closeAdvancePanel set it to zero,
    /// after which numSelect rejects every count until the panel is enabled again.
    /// </summary>
    int enabledObj;

    private void OnEnable()
    {
        enabledObj = 0;
        System.DateTime time = MainLogic.dateValue5;
        int total = 0;
        // Hides and resets every toggle first, so slots from an earlier opening do not linger when
        // fewer slots fit now.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }
        // Up to 52 slots from dateValue5, or from 10:00 when it is earlier, one per 15 minutes, kept
        // only while the hour is 10 to 21, so 10:00 to 21:45 is 48 slots. The array must hold at
        // least 52 entries.
        while (time.Hour < 10)
        {
            time = time.AddMinutes(15);
        }
        for (int i = 0; i < 52; i++)
        {
            Debug.Log(time.Hour);
            if (time.Hour < 22 && time.Hour > 9)
            {
                Debug.Log("df");
                total++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;
                // times uses the culture's short time pattern and is the key kept in
                // selectedTimes, while the visible label uses the 12-hour hh:mm format.
                timeToogles[i].times = time.ToString("t");
                timeToogles[i].time.text = time.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }

                // The time only advances inside the in-range branch, so once a slot passes 21:45
                // every remaining pass is skipped.
                time = time.AddMinutes(15);
            }
        }
        totalText.text = "Remaining Draw : " + total.ToString();
    }

    public void delect()
    {
        enabledObj = 0;
    }
    

    public void numSelect()
    {
        int count=0;
        // An empty or non-numeric entry leaves count at zero, which skips the ticking below.
        int.TryParse(selectNums.text, out count);
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        Debug.Log(selectNums.text);
        // Shown slots are contiguous from index 0, so a count from 1 to enabledObj ticks the
        // earliest times; for example 3 ticks the first three slots.
        if (count>0 && count<=enabledObj)
        {

            for (int i = 0; i < int.Parse(selectNums.text); i++)
            {
                timeToogles[i].thisToggle.isOn = true;
                selectedTimes.Add(timeToogles[i].times);
            }
        }

        // With a stake of 10, three ticked slots show 150, and no ticked slots show 50.
        if (selectedTimes.Count > 0)
        {
            // This total is five times the stake per ticked slot, while the other handlers use one
            // times.
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count * 5f).ToString();
        }
        else
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget * 5f).ToString();

        }
    }

    public void selectAll()
    {
        // Ticks every toggle, hidden ones included, but the loop below records only the first
        // enabledObj interactable ones.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = true;
        }
        // While the count field is visible, selectedTimes keeps its earlier contents, so the total
        // reflects that earlier selection.
        if (!selectNums.gameObject.activeInHierarchy)
        {

            selectedTimes.Clear();
            for (int i = 0; i < enabledObj; i++)
            {
                if (timeToogles[i].thisToggle.interactable && timeToogles[i].thisToggle.isOn)
                {
                    selectedTimes.Add(timeToogles[i].times);
                }
            }

        }

        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();
        }
        else
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget).ToString();

        }
    }

    public void clearAll()
    {
        Debug.Log("cleared");
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        // Blanking the count field means a later numSelect parses zero and selects nothing.
        selectNums.text = "";
        MainLogic.betText.text = (MainLogic.betMoneyTarget).ToString();
    }

    public void closeAdvancePanel()
    {
        selectedTimes.Clear();
        for (int i = 0; i < timeToogles.Length; i++)
        {
            // Only toggles that are shown and ticked are kept, so hidden slots that selectAll
            // ticked are dropped here.
            if (timeToogles[i].gameObject.activeInHierarchy && timeToogles[i].thisToggle.interactable && timeToogles[i].thisToggle.isOn)
            {
                selectedTimes.Add(timeToogles[i].times);
            }
        }
        enabledObj = 0;
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();
        }
        else
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget).ToString();

        }
        mainParent.SetActive(false);
    }

    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }
}
