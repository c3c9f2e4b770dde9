/*
 * Runs an advance-bet panel of time-slot toggles, one for each upcoming draw, spaced 15 minutes
 * apart. OnEnable and onOutSelect each hide every toggle, then lay out slots starting from the
 * draw time in MainLogic.apimain.datevalue1 and count the shown slots in enabledObj. numSelect and
 * selectAll then check toggles within that count. selectedTimes holds the chosen slot strings and
 * survives a re-layout, because each layout re-checks any toggle whose time string it contains.
 * After a selection change the stake texts on MainLogic are recomputed from betMoney, the
 * selection count and multiplier, and closeAdvancePanel commits the checked, visible slots before
 * hiding mainParent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class advanceBet : MonoBehaviour
{
    /// <summary>
    /// Slot toggles in display order; the laid-out slots always fill the first enabledObj entries,
    /// because each layout shows toggles from index 0 upward and stops at the first slot that fails
    /// its time test.
    /// </summary>
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public thousandmainLogic MainLogic;
    public TMP_InputField selectNums, outSelectNums;
    public Button allButton;
    public TextMeshProUGUI totalText, selectedText;
    /// <summary>
    /// Number of slots shown by the last layout, counted up once per toggle made visible.
    /// </summary>
    private int enabledObj;
    /// <summary>
    /// Slot strings in the current culture's short-time format ("t"), compared with each toggle's
    /// times so checks come back after a re-layout.
    /// </summary>
    public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Cutoff for OnEnable: no slot at or after 23:45 is shown.
    /// </summary>
    private TimeSpan endTime = TimeSpan.Parse("23:45");
    private void OnEnable()
    {
        enabledObj = 0;
        DateTime time = MainLogic.apimain.datevalue1;
        int total = 0;
        // Every toggle is hidden, unchecked, made interactable and blanked first, so a toggle from
        // an earlier, longer layout never stays visible.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }
        for (int i = 0; i < timeToogles.Length; i++)
        {
            // Worked example: a draw time of 22:30 gives slots 22:30, 22:45, 23:00, 23:15 and
            // 23:30, then 23:45 fails the test; time stops advancing, all later toggles stay
            // hidden and the total is 5. Only the time of day is compared, through the HH:mm
            // string.
            if (TimeSpan.Parse(time.ToString("HH:mm")) < endTime)
            {
                Debug.Log(time.ToString("HH:mm"));
                total++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;
                // times keeps the culture short-time form used for matching and for selectedTimes,
                // while the label shows a 12-hour hh:mm clock with no AM or PM.
                timeToogles[i].times = time.ToString("t");
                timeToogles[i].time.text = time.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                time = time.AddMinutes(15);
            }
            

        }
        // total matches enabledObj here, since both are counted on the same visible slots.
        totalText.text = "Remaining Draw : "+total.ToString();
    }
    public void onOutSelect()
    {
        enabledObj = 0;
        DateTime time = MainLogic.apimain.datevalue1;
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }
        // Uses a fixed 52 slots and only hours from 10 to 21, starting at 10:00 when the draw is
        // earlier. Once the time leaves that window it stops advancing, so later slots stay hidden.
        // timeToogles needs at least 52 entries.
        while (time.Hour < 10)
        {
            time = time.AddMinutes(15);
        }
        // Worked example: a draw time of 08:50 is moved to 10:05 by the loop above, then slots run
        // from 10:05 to 21:50, 48 in all, and 22:05 fails the hour test.
        for (int i = 0; i < 52; i++)
        {
            Debug.Log(time.Hour);
            if (time.Hour < 22 && time.Hour > 9)
            {
                enabledObj++;
                timeToogles[i].gameObject.SetActive(true);
                timeToogles[i].times = time.ToString("t");
                timeToogles[i].time.text = time.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }

                time = time.AddMinutes(15);
            }

        }
        // The stake is betMoney times the selection count, or betMoney alone when nothing is
        // chosen; with betMoney 10, three slots and multiplier 2 the texts read 30 and 60. The
        // count is read through MainLogic.apimain.advancebet.
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
        // selectedText is refreshed only in scene 1 here.
        if (MainLogic.sceneNum == 1)
        {
            selectedText.text = selectedTimes.Count.ToString();
        }
        totalText.text = "Remaining Draw : "+enabledObj.ToString();
        allButton.interactable = true;
    }
    
    public void closeAdvance()
    {
    }
    /// <summary>
    /// Only resets the shown-slot count; toggles and selectedTimes keep their state.
    /// </summary>
    public void delect()
    {
        enabledObj = 0;
    }
    public void numSelect()
    {
        // count stays 0 when neither field applies or its text is not an integer, and 0 fails the
        // range check below, so every toggle ends unchecked.
        int count = 0;
        if (!selectNums.gameObject.activeInHierarchy)
        {
            if (MainLogic.sceneNum == 2)
            {
                int.TryParse(outSelectNums.text, out count);
            }
           
        }
        else
        {
            int.TryParse(selectNums.text, out count);
        }
        
        // All toggles are cleared before the first count are checked, so a new number replaces the
        // old selection instead of adding to it.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        if (!selectNums.gameObject.activeInHierarchy)
        {
            // Checks the first count visible toggles. The count must lie from 1 to enabledObj, and
            // the loop re-parses the text, which here equals count.
            if (count > 0 && count <= enabledObj)
            {
                for (int i = 0; i < int.Parse(outSelectNums.text); i++)
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
            }
        }
        else
        {
            if (count > 0 && count <= enabledObj)
            {
                for (int i = 0; i < int.Parse(selectNums.text); i++)
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
            }
        }
        // selectedTimes is rebuilt from the toggles on both paths.
        selectedTimes.Clear();
        for (int i = 0; i < timeToogles.Length; i++)
        {
            if (timeToogles[i].thisToggle.isOn)
            {
                selectedTimes.Add(timeToogles[i].times);
            }
        }
        // Only the doubled stake text is refreshed here; betText keeps its previous value.
        if (selectedTimes.Count > 0)
        {
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
    }
    public void selectAll()
    {
        // Every toggle is checked, hidden ones included.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = true;
        }
        
        // When selectNums is visible, selectedTimes is not rebuilt here, and the stake below uses
        // whatever it already holds.
        if (!selectNums.gameObject.activeInHierarchy)
        {
            selectedTimes.Clear();
            // Only the first enabledObj toggles, the slots shown, are collected.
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
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
        if (MainLogic.sceneNum == 1)
        {
            selectedText.text = selectedTimes.Count.ToString();
        }
    }
    public void clearAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        selectNums.text = "";
        // selectedTimes is empty here, so the bet text shows the single-draw stake.
        MainLogic.betText.text = MainLogic.betMoney.ToString();
        MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        Debug.Log("dvfnjkfndjkvv");
        selectedText.text = selectedTimes.Count.ToString();
        if (MainLogic.sceneNum == 2)
        {
            outSelectNums.text = "";
            selectedText.text = selectedTimes.Count.ToString();
        }
    }
    /// <summary>
    /// Rebuilds the selection from visible, interactable, checked toggles before hiding the panel.
    /// </summary>
    public void closeAdvancePanel()
    {
        selectedTimes.Clear();
        for (int i = 0; i < timeToogles.Length; i++)
        {
            if (timeToogles[i].gameObject.activeInHierarchy && timeToogles[i].thisToggle.interactable && timeToogles[i].thisToggle.isOn)
            {
                selectedTimes.Add(timeToogles[i].times);
            }
        }
        // With enabledObj at 0, numSelect rejects every count and the selectAll rebuild collects
        // nothing until OnEnable or onOutSelect lays the slots out again.
        enabledObj = 0;
        // Stake texts are refreshed only in scenes 1 and 3, while selectedText is updated in every
        // scene.
        if (MainLogic.sceneNum == 1)
        {
            if (selectedTimes.Count > 0)
            {
                MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
                MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
            }
            else
            {
                MainLogic.betText.text = MainLogic.betMoney.ToString();
                MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();

            }
        }
        if (MainLogic.sceneNum == 3)
        {
            if (selectedTimes.Count > 0)
            {
                MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
                MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
            }
            else
            {
                MainLogic.betText.text = MainLogic.betMoney.ToString();
                MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
            }
        }
        selectedText.text = selectedTimes.Count.ToString();
        mainParent.SetActive(false);
    }
    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }
}
