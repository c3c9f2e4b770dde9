/*
 * Runs the same slot-picking panel as cardGameAdvance, but for mainLogicATwo3, and starts one slot
 * after MainLogic.dateValue5. OnEnable lists the slots and restores ticks from selectedTimes.
 * numSelect, selectAll and clearAll change the ticks and price the bet in MainLogic.betText.
 * closeAdvancePanel saves the shown, ticked slots before hiding mainParent. enabledObj carries the
 * shown-slot count from OnEnable to the selection handlers.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class footballAdvanceBet : MonoBehaviour
{
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public mainLogicATwo3 MainLogic;
    public TMP_InputField selectNums;
    public Button allButton;
    public TextMeshProUGUI totalText;
    public TextMeshProUGUI selectedText;

    /// <summary>
    /// Persists across openings, so OnEnable can re-tick slots whose times string is still listed.
    /// </summary>
    public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Count of slots shown by the last OnEnable; it bounds numSelect and selectAll and is zeroed
    /// by delect and closeAdvancePanel.
    /// </summary>
    int enabledObj;

    private void OnEnable()
    {
        enabledObj = 0;
        // Starting one slot later means a dateValue5 of 10:00 gives a first slot of 10:15 and 47
        // slots up to 21:45.
        System.DateTime time = MainLogic.dateValue5.AddMinutes(15);
        int total = 0;
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }
        // Same 52-pass scan as cardGameAdvance, from 10:00 when the slot is earlier; the in-range
        // window is still hour 10 to 21.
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
                timeToogles[i].times = time.ToString("t");
                timeToogles[i].time.text = time.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }

                // Time advances only inside the in-range branch, so once a slot passes 21:45 the
                // remaining passes show nothing.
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
        int count = 0;
        // A failed parse leaves count at zero and no slot is ticked.
        int.TryParse(selectNums.text, out count);
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        Debug.Log(selectNums.text);
        // Counts above enabledObj are refused whole rather than capped, leaving every toggle
        // unticked.
        if (count > 0 && count <= enabledObj)
        {

            for (int i = 0; i < int.Parse(selectNums.text); i++)
            {
                timeToogles[i].thisToggle.isOn = true;
                selectedTimes.Add(timeToogles[i].times);
            }
        }

        // For example, a stake of 20 with two ticked slots shows 200.
        if (selectedTimes.Count > 0)
        {
            // Five times the stake per ticked slot, unlike the one-times totals used elsewhere in
            // this class.
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count * 5f).ToString();
        }
        else
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget * 5f).ToString();

        }
    }

    public void selectAll()
    {
        // Every toggle is ticked visually, even hidden ones beyond enabledObj.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = true;
        }
        // Saves the selection only while the count field is hidden.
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
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        // Clearing the field makes a later numSelect select nothing until a new count is typed.
        selectNums.text = "";
        MainLogic.betText.text = (MainLogic.betMoneyTarget).ToString();
    }

    public void closeAdvancePanel()
    {
        selectedTimes.Clear();
        for (int i = 0; i < timeToogles.Length; i++)
        {
            // Requires the toggle to be shown, interactable and ticked, which drops hidden toggles
            // that selectAll ticked.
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
