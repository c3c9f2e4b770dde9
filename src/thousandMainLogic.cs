/*
 * Runs a number-betting page in three variants chosen by sceneNum. A grid of cells (allTarget)
 * holds stakes for two-digit numbers, and those stakes live in the sorted map betvalue under keys
 * built from a series prefix, a set prefix and the cell's two-digit index. Toggle handlers change
 * the selected series and sets: they first save the grid's amounts into betvalue under the old
 * keys, then rename every cell and reload its amount from the map. Each stake change also moves a
 * per-set total in rowInts, weighted by multiplyInts unless fThree is set, and betMoney is rebuilt
 * as the sum of those totals for betText and betDoubleText. toggleYes and seriesYes are raised
 * while code flips toggles itself, so prefix reads and the all-series and all-sets handlers stand
 * aside, while clearing, chip buttons and exits also go through the shared apiMain instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour whose public fields are filled in the Unity inspector. Many arrays are indexed in
/// step with one another: sets with setsBool, colorSets, alphaNames, rowInts, rowTexts and
/// multiplyInts, and series with seriesBool. Loops often walk one array by another's length, so
/// these lengths must agree or indexing goes out of range.
/// </summary>
public class thousandmainLogic : MonoBehaviour
{
	public printThousand printObj;
    /// <summary>
    /// Shared page controller. The count of its advancebet.selectedTimes multiplies the displayed
    /// totals, clearFunc resets its fields and ranges, and every chip button calls its
    /// calculateTotal.
    /// </summary>
    public apiMain apimain;
    public string ticketNumprint;
    public string nextDrawTime;
    /// <summary>
    /// Flipped by family(); while it is true, every multBets input field is locked.
    /// </summary>
    public bool familytree = false;
    /// <summary>
    /// When false, a stake change moves its set's row total by the change times that set's
    /// multiplyInts entry; when true, the change is added as it is. ftwoFunc sets it false and
    /// fthreeFunc sets it true, each after calling clearFunc.
    /// </summary>
    public bool fThree = false;
    public bool thousandOpti = false;
    /// <summary>
    /// While fpBool, bpBool or spBool is set, multipleSelect also stores the stake under the
    /// clicked cell's fp, bp or sp key and counts it into row 0 without any weight.
    /// </summary>
    public bool fpBool = false;
    public bool bpBool = false;
    public bool spBool = false;
    public bool stanBool = false;
    public bool boxBool = false;
    public bool hockeyDont = false;
    public int chips = 0;
    /// <summary>
    /// Receives the picked set index through its j field in scene 2, from setsFromSeries and
    /// tripleLogicSetsClear.
    /// </summary>
    public hockeyPageUpDown hkUP;
    /// <summary>
    /// Balance printed in mainmoneyText; the methods in this class only display it and never change
    /// it.
    /// </summary>
    public float mainMoney = 10000;
    public Transform preview;
    public TextMeshProUGUI mainmoneyText;
    public TextMeshProUGUI betText;
    public TextMeshProUGUI betDoubleText;
    public TextMeshProUGUI previewText;
    /// <summary>
    /// One label per set row showing that row's rowInts value; several paths blank a row at zero
    /// instead of printing 0.
    /// </summary>
    public TextMeshProUGUI[] rowTexts;
    /// <summary>
    /// Per-row labels showing twice the row total. They are written only in scene 1, except for the
    /// off path of allSeriesToggle, which blanks them in any scene.
    /// </summary>
    public TextMeshProUGUI[] rowRangeTwo;
    /// <summary>
    /// Per-row range labels: row i under series s reads s, i, "00-", s, i, "99", so series "3" and
    /// row 5 give "3500-3599".
    /// </summary>
    public TextMeshProUGUI[] rowRange;
    /// <summary>
    /// Labels beside each row that show its weight: "*" plus multiplyInts in ftwoFunc, or a fixed
    /// "*2" in fthreeFunc.
    /// </summary>
    public TextMeshProUGUI[] multiplyTexts;
    /// <summary>
    /// The grid cells. A cell's position in this array supplies its two-digit number, and its
    /// nameInt is the full key it stands for now, rewritten whenever the series or set changes.
    /// </summary>
    public buttonHoldTripleFun[] allTarget;
    /// <summary>
    /// Highlight objects for the chip buttons, indexed 0 to 7 for the values 10, 20, 30, 40, 50,
    /// 70, 100 and 500; the array needs at least eight entries.
    /// </summary>
    public GameObject[] chipHighlights;
    /// <summary>
    /// Border colours indexed by set number, read with the clicked set's name parsed as an integer.
    /// </summary>
    public Color[] borderColor;
    public Image border;
    public Button ftwo;
    public Button fthree;
    /// <summary>
    /// Its interactable state gates loadOtherGame and exitFunc: the scene can only be left while
    /// this button is interactable.
    /// </summary>
    public Button saveButton;
    public Button deleteButton;
    public Button bpButton;
    public Button fpButton;
    public Button spButton;
    public Button stanButton;
    /// <summary>
    /// In scene 3, a BoxButton that is not interactable means box mode. In box mode stake keys
    /// carry a trailing "B" that the cells' own nameInt lacks, so every lookup in that mode has to
    /// add it.
    /// </summary>
    public Button BoxButton;


    /// <summary>
    /// Row-level multi-bet inputs. The series and set clear paths zero their money and text, and
    /// evenButtons and oddButtons show or hide the first ten of them.
    /// </summary>
    public multipleBets[] multBets;
    /// <summary>
    /// Selected series by index. Code keeps it in step with the series toggles, and every key loop
    /// visits only the true entries.
    /// </summary>
    public bool[] seriesBool;
    /// <summary>
    /// Selected sets by index, in step with sets. The set index is also the row index into rowInts,
    /// rowTexts and multiplyInts.
    /// </summary>
    public bool[] setsBool;
    /// <summary>
    /// Set prefix of the keys the grid shows now. In scene 1 it is a digit string; in scenes 2 and
    /// 3 the Check and Clear paths take it from alphaNames.
    /// </summary>
    public string initials;
    /// <summary>
    /// Series prefix, a single digit that starts scene 1 keys and the rowRange labels; scene 2 and
    /// 3 keys leave it out.
    /// </summary>
    public string initialsSeries;
    /// <summary>
    /// Key prefix for each set index: alphaNames[j] starts the scene 2 and 3 keys for set j, and
    /// IndexOf on a key's first character maps a key back to its row.
    /// </summary>
    public List<string> alphaNames = new List<string>();

    /// <summary>
    /// Per-set images; clear paths paint them white, and the current set's image gets alphaCol.
    /// </summary>
    public Image[] colorSets;
    public GameObject touchDisable;
    public GameObject advanceObj;
    public GameObject toggleDisable;
    public GameObject reprintObj;
    public GameObject setsObj;
    public Toggle allSeries;
    public Toggle allSets;
    public Toggle twoMult, fourMult, sixMult, tenMult, familyTogg, half, secondHalf;
    /// <summary>
    /// Picks the page variant. Scene 1 builds keys as series digit + set digit + two-digit number;
    /// scenes 2 and 3 build them as alphaNames prefix + two-digit number. Scene 3 also uses a fixed
    /// factor of 10 for betDoubleText in place of multiplier.
    /// </summary>
    public int betMoney = 0, betMoneyDouble, multiplier = 0, familyOpti = 0, sceneNum;
    /// <summary>
    /// Map from full key to stake. It holds amounts for every series and set while the grid shows
    /// only one of them, and its sorted order makes enumeration run by key.
    /// </summary>
    public SortedDictionary<string, int> betvalue = new SortedDictionary<string, int>();
    public static int limit = 1000;
    public int tempBet;
    public Toggle[] sets;
    /// <summary>
    /// Raised while code resets toggles. While it is true, tripleLogicSeriesCheck keeps
    /// initialsSeries and tripleLogicSetsCheck keeps initials, instead of reading the selected
    /// object's name.
    /// </summary>
    public bool toggleYes = false;
    /// <summary>
    /// Raised around the lines in the single-series and single-set clears that set allSeries.isOn
    /// or allSets.isOn to false; allSeriesToggle and allSetsToggle do nothing while it is true.
    /// </summary>
    public bool seriesYes = false;
    public Toggle[] series;
    /// <summary>
    /// Running total per set row, weighted by multiplyInts unless fThree is set. betMoney is
    /// recomputed as the sum of these totals, so they are the source of the displayed bet.
    /// </summary>
    public int[] rowInts;
    /// <summary>
    /// Per-row weight: a stake of 5 in a row whose weight is 3 adds 15 to that row's total.
    /// </summary>
    public int[] multiplyInts;
    public ThousandKeyBoardControls keyboardCon;
    public keyboardPatta kpatta;
    /// <summary>
    /// Colour with zero alpha, applied to the current set's colorSets image so that image draws
    /// transparent.
    /// </summary>
    Color alphaCol = new Color(255, 255, 255, 0);

    /// <summary>
    /// Index of the set whose colorSets image was last made transparent.
    /// </summary>
    private int colorStore = 0;
    /// <summary>
    /// Local time captured in Start.
    /// </summary>
    public System.DateTime datevalue2;
    public static string Bname;
    // Start
    public void Start()
    {
        // Puts the page in its default state: chip count 1, the standard flag on, series index 1
        // and set index 0 selected, and the balance and bet labels printed once. seriesBool and
        // setsBool must already be long enough from the inspector.
        chips = 1;
        stanBool = true;

        datevalue2 = System.DateTime.Now;
        seriesBool[1] = true;
        setsBool[0] = true;

        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
    }

    public void loadOtherGame()
    {
        // The target scene is named by the UI object that was just clicked, so that object's name
        // must match a scene in the build. Nothing loads while saveButton is not interactable.
        if (saveButton.interactable)
        {
            SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
        }
    }

    public void exitFunc()
    {
        if (saveButton.interactable)
        {
            // Scene 3 goes back to build index 2; every other variant goes to build index 0.
            if (sceneNum == 3)
            {
                SceneManager.LoadScene(2);

                return;
            }

            SceneManager.LoadScene(0);
        }
    }

    public void family()
    {
        // Each call flips the flag, then sets every multBets input the opposite way: locked when
        // the flag is on, editable when it is off.
        familytree = !familytree;
        if (familytree)
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = false;
            }

        }
        else
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = true;
            }
        }

    }

    public void multipleSelect(buttonHoldTripleFun button, int money)
    {
        // Sets one cell's stake across every selected series and set at once. For each pair, a key
        // is built from the cell's last two characters plus the prefixes, betvalue[key] becomes
        // exactly money, and the row of set j moves by the difference. Example with weight 2: a
        // new key with money 5 adds 10 to rowInts[j]; raising it to 8 adds (8-5)*2 = 6; money 0
        // subtracts 8*2 = 16 and removes the key.
        string nameInt = "";
        // The bp, fp and sp blocks below also sit inside this series loop, so they run once per
        // series index. They store money as an absolute amount, so passes after the first find the
        // key already at that amount and change nothing.
        for (int i = 0; i < series.Length; i++)
        {
            if (seriesBool[i])
            {
                for (int j = 0; j < sets.Length; j++)
                {
                    // The suffix is rebuilt for every set: the last two characters of the cell's
                    // key, plus "B" in box mode. A null BoxButton means there is no box mode at
                    // all.
                    if (BoxButton != null)
                    {
                        if (!BoxButton.interactable)
                        {
                            nameInt = button.nameInt.Substring(button.nameInt.Length - 2);
                            nameInt += "B";
                        }
                        else
                        {
                            nameInt = button.nameInt.Substring(button.nameInt.Length - 2);
                        }
                    }
                    else
                    {
                        nameInt = button.nameInt.Substring(button.nameInt.Length - 2);
                    }
                    // Only selected sets get a key. Scene 1 puts the series and set indices in
                    // front as digits, so series 3, set 5 and cell "07" give "3507"; other scenes
                    // put alphaNames[j] in front and ignore the series.
                    if (setsBool[j])
                    {
                        if (sceneNum == 1)
                        {
                            nameInt = i.ToString() + j.ToString() + nameInt;
                        }
                        else
                        {
                            nameInt = alphaNames[j] + nameInt;
                        }
                        // A positive amount inserts or overwrites the key; zero or a negative
                        // amount removes the key and takes its stored amount off the row.
                        if (money > 0)
                        {
                            if (betvalue.ContainsKey(nameInt))
                            {
                                // New amount lower than or equal to the old one: the row drops by
                                // old minus new, which is zero when they are equal.
                                if (betvalue[nameInt] >= money)
                                {
                                    int minusVal = betvalue[nameInt] - money;
                                    betvalue[nameInt] = money;
                                    if (!fThree)
                                    {
                                        // Weighted by this set's multiplier; the fThree branch
                                        // below moves the row by the raw difference.
                                        rowInts[j] -= (minusVal * multiplyInts[j]);
                                        if (sceneNum == 1)
                                        {
                                            // Only scene 1 refreshes the row labels here, with the
                                            // doubled figure going to rowRangeTwo. The display
                                            // block at the end refreshes rowTexts for scenes 1 and
                                            // 2.
                                            rowTexts[j].text = (rowInts[j]).ToString();
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }

                                    }
                                    else
                                    {
                                        rowInts[j] -= (minusVal);
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[j].text = (rowInts[j]).ToString();
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }

                                    }


                                }
                                else
                                {
                                    // New amount higher: the row grows by the increase, times the
                                    // weight unless fThree is set.
                                    int addedVal = money - betvalue[nameInt];
                                    betvalue[nameInt] = money;
                                    if (!fThree)
                                    {
                                        rowInts[j] += (addedVal * multiplyInts[j]);
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[j].text = (rowInts[j]).ToString();
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }

                                    }
                                    else
                                    {
                                        rowInts[j] += (addedVal);
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[j].text = (rowInts[j]).ToString();
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }

                                    }

                                }

                            }
                            else
                            {
                                // First stake for this key: the full amount goes onto the row,
                                // weighted unless fThree is set.
                                betvalue.Add(nameInt, money);
                                if (!fThree)
                                {
                                    rowInts[j] += (money * multiplyInts[j]);
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[j].text = (rowInts[j]).ToString();
                                        rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                    }

                                }
                                else
                                {
                                    rowInts[j] += (money);
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[j].text = (rowInts[j]).ToString();
                                        rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                    }

                                }


                            }
                        }
                        else
                        {
                            // Removal uses the stored amount, not money, to find how much the row
                            // loses; a missing key means there is nothing to undo.
                            if (betvalue.ContainsKey(nameInt))
                            {
                                if (!fThree)
                                {
                                    rowInts[j] -= (betvalue[nameInt] * multiplyInts[j]);
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[j].text = (rowInts[j]).ToString();
                                        rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    rowInts[j] -= (betvalue[nameInt]);
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[j].text = (rowInts[j]).ToString();
                                        rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                    }
                                }
                                betvalue.Remove(nameInt);
                            }
                        }
                        nameInt = button.nameInt.Substring(button.nameInt.Length - 2);
                    }
                }
            }

            // Extra keys taken from the cell itself. In all three of these blocks the stake counts
            // into row 0 without weight, whatever fThree is.
            if (bpBool)
            {
                nameInt = button.bp;
                if (money > 0)
                {
                    // Same insert, overwrite or lower logic as the set keys above, using the bp
                    // key and moving only row 0.
                    if (betvalue.ContainsKey(nameInt))
                    {
                        if (betvalue[nameInt] >= money)
                        {
                            int minusVal = betvalue[nameInt] - money;
                            betMoney -= minusVal;
                            rowInts[0] -= minusVal;
                            betvalue[nameInt] = money;

                        }
                        else
                        {
                            int addedVal = money - betvalue[nameInt];
                            rowInts[0] += (addedVal);
                            betMoney += (addedVal);
                            betvalue[nameInt] = money;
                        }
                    }
                    else
                    {
                        rowInts[0] += (money);
                        betMoney += (money);
                        betvalue.Add(nameInt, money);

                    }
                }
                else
                {
                    if (betvalue.ContainsKey(nameInt))
                    {
                        betMoney -= (betvalue[nameInt]);
                        rowInts[0] -= (betvalue[nameInt]);
                        betvalue.Remove(nameInt);

                    }
                }


                nameInt = button.bp;
            }

            if (fpBool)
            {
                // fp key, handled exactly like bp above.
                nameInt = button.fp;
                if (money > 0)
                {
                    if (betvalue.ContainsKey(nameInt))
                    {
                        if (betvalue[nameInt] >= money)
                        {
                            int minusVal = betvalue[nameInt] - money;
                            betMoney -= minusVal;
                            rowInts[0] -= minusVal;
                            betvalue[nameInt] = money;

                        }
                        else
                        {
                            int addedVal = money - betvalue[nameInt];
                            rowInts[0] += (addedVal);
                            betMoney += (addedVal);
                            betvalue[nameInt] = money;
                        }
                    }
                    else
                    {
                        rowInts[0] += (money);
                        betMoney += (money);
                        betvalue.Add(nameInt, money);

                    }
                }
                else
                {
                    if (betvalue.ContainsKey(nameInt))
                    {
                        betMoney -= (betvalue[nameInt]);
                        rowInts[0] -= (betvalue[nameInt]);
                        betvalue.Remove(nameInt);

                    }
                }

                nameInt = button.fp;
            }

            if (spBool)
            {
                // sp key, handled exactly like bp above.
                nameInt = button.sp;
                if (money > 0)
                {
                    if (betvalue.ContainsKey(nameInt))
                    {
                        if (betvalue[nameInt] >= money)
                        {
                            int minusVal = betvalue[nameInt] - money;
                            betMoney -= minusVal;
                            betvalue[nameInt] = money;
                            rowInts[0] -= minusVal;
                        }
                        else
                        {
                            int addedVal = money - betvalue[nameInt];
                            betMoney += addedVal;
                            betvalue[nameInt] = money;
                            rowInts[0] += (addedVal);
                        }
                    }
                    else
                    {
                        betMoney += money;
                        betvalue.Add(nameInt, money);
                        rowInts[0] += (money);
                    }
                }
                else
                {
                    if (betvalue.ContainsKey(nameInt))
                    {
                        betMoney -= (betvalue[nameInt]);
                        rowInts[0] -= (betvalue[nameInt]);
                        betvalue.Remove(nameInt);
                    }
                }
                nameInt = button.sp;
            }
        }
        // Scene 2 writes the amount back into the cell's three value fields so the cell shows what
        // was stored.
        if (sceneNum == 2)
        {
            button.Money = money;
            button.middleMoney = money;
            button.thisVal = money;

        }
        // betMoney is rebuilt from scratch as the sum of all row totals, so it matches rowInts
        // whatever the branches above did to it; rows of 10, 0 and 6 give 16.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            betMoney += (rowInts[i]);

        }


        mainmoneyText.text = mainMoney.ToString();
        // With advance times selected, betText is betMoney times their count, and betDoubleText
        // multiplies that again by multiplier, or by 10 in scene 3. For example, betMoney 16, 3
        // times and multiplier 2 show 48 and 96.
        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            // This branch reprints only positive rows; a row that dropped to zero keeps its
            // previous text.
            if (sceneNum != 3)
            {
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = rowInts[i].ToString();
                    }

                }

            }

            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
            }
        }
        else
        {
            betText.text = (betMoney).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                // With no advance times, zero rows are blanked instead of shown as 0.
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = rowInts[i].ToString();
                    }
                    else
                    {
                        rowTexts[i].text = "";
                    }

                }
                betDoubleText.text = (betMoney * multiplier).ToString();
            }

        }
        Debug.Log("ran");
    }

    public void ftwoFunc()
    {
        // Switches scene 1 into weighted mode. The page is cleared first, then fThree goes off,
        // multiplier becomes 2, only twoMult of the four multiplier toggles stays enabled, and
        // each row label shows its own weight. Other scenes ignore the call.
        if (sceneNum == 1)
        {
            ftwo.interactable = false;
            fthree.interactable = true;
            clearFunc();
            fThree = false;
            toggleDisable.SetActive(true);
            multiplier = 2;

            twoMult.enabled = true;
            fourMult.enabled = false;
            sixMult.enabled = false;
            tenMult.enabled = false;
            for (int i = 0; i < multiplyTexts.Length; i++)
            {
                multiplyTexts[i].text = "*" + multiplyInts[i];
            }
        }
    }
    public void fthreeFunc()
    {
        Debug.Log("ranTwo");
        // Switches to unweighted mode in any scene. It clears first, hides toggleDisable and sets
        // fThree, so stake changes move rows by their raw amount, then labels every row "*2".
        // multiplier keeps its value.
        ftwo.interactable = true;
        fthree.interactable = false;
        clearFunc();
        toggleDisable.SetActive(false);
        fThree = true;
        for (int i = 0; i < multiplyTexts.Length; i++)
        {
            multiplyTexts[i].text = "*2";
        }
    }

    public void tripleLogicSeries()
    {
        // Before the grid is renamed, each cell with a positive amount is saved under its current
        // key; without this, the amounts would be lost or end up under the new keys. Cells at zero
        // are not saved and do not remove a stored key.
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (allTarget[i].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                }
                else
                {
                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                }
            }

        }
        // The clicked series object's name becomes the series prefix, so that name must be the
        // series digit.
        initialsSeries = EventSystem.current.currentSelectedGameObject.name;

        // Scenes 2 and 3 key only by set prefix plus index, while scene 1 puts the series digit in
        // front. An index below 10 is padded, so cell 7 becomes initials + "07" and cell 42
        // becomes initials + "42".
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                // Each renamed cell is then loaded from the map, or reset to zero with an empty
                // field when its new key holds no stake.
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }

            }
        }
        else
        {
            // Scene 1 key: series digit, then set prefix, then two-digit index, so "3" + "5" +
            // "07" gives "3507".
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }
            }
        }

    }

    public void tripleLogicSets()
    {
        // Same save, rename and reload sequence as tripleLogicSeries, here for a set change; the
        // save must come first for the same reason.
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (allTarget[i].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                }
                else
                {
                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                }
            }

        }
        // The clicked object's name is the new set prefix and, parsed as an integer, the index
        // into borderColor, so it must be a number within that array.
        initials = EventSystem.current.currentSelectedGameObject.name;
        Debug.Log("meee");
        border.color = borderColor[int.Parse(initials)];
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    // Scenes 2 and 3 rename cells to the set prefix plus the padded index and
                    // reload them from the map.
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }
            }
        }
        else
        {

            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    // Scene 1 renames cells with the series digit in front of the new set prefix.
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }
            }
        }
    }

    public void tripleLogicSeriesCheck()
    {
        // Applies the amounts now in the grid to every selected set (under the current series in
        // scene 1), then refreshes labels and totals. Unlike multipleSelect, it walks the whole
        // grid: each cell with a positive amount is written to the matching key of each selected
        // set, and that set's row moves by the difference.
        int count = 0;

        // When exactly ten series toggles are off, the all-series toggle is switched on.
        for (int i = 0; i < series.Length; i++)
        {
            if (!series[i].isOn)
            {
                count++;
            }
        }
        if (count == 10)
        {
            allSeries.isOn = true;
        }

        // The clicked object's name sets the series only when toggleYes is down; code that loops
        // over series sets initialsSeries itself and raises toggleYes first.
        if (!toggleYes)
        {
            initialsSeries = EventSystem.current.currentSelectedGameObject.name;
        }
        // Scenes 2 and 3: keys are the set's alphaNames prefix plus the two-digit index, so the
        // series does not change which keys are touched.
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int j = 0; j < setsBool.Length; j++)
            {
                if (setsBool[j])
                {
                    // Set j's prefix is its alpha name, as in the other key builders of these scenes.
                    initials = alphaNames[j];

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }

                        // Cells at zero are skipped, so this pass adds or changes stakes but never
                        // removes one.
                        if (allTarget[i].Money > 0)
                        {
                            if (betvalue.ContainsKey(allTarget[i].nameInt))
                            {
                                // The test is strictly greater: an equal stored amount falls to
                                // the else branch with a difference of 0, so repeating the pass
                                // changes nothing.
                                if (betvalue[allTarget[i].nameInt] > allTarget[i].Money)
                                {
                                    int minusVal = betvalue[allTarget[i].nameInt] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        // The row change is the difference times the set's weight.
                                        // For example, stored 8, cell 5 and weight 2 take 6 off
                                        // both betMoney and the row.
                                        int minusValTwo = (minusVal * multiplyInts[j]);
                                        betMoney -= minusValTwo;
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] -= (minusValTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {

                                        betMoney -= (minusVal);
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] -= (minusVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // Increase or equal: betMoney and the row grow by the
                                    // difference, weighted unless fThree is set.
                                    int addedVal = allTarget[i].Money - betvalue[allTarget[i].nameInt];
                                    if (!fThree)
                                    {
                                        int addedTwo = (addedVal * multiplyInts[j]);
                                        betMoney += (addedTwo);
                                        Debug.Log(addedVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;

                                        rowInts[initInt] += (addedTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney += (addedVal);
                                        Debug.Log(addedVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] += (addedVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // New key: the whole cell amount, weighted unless fThree is set,
                                // is added to betMoney and to the row.
                                betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                                if (!fThree)
                                {
                                    int addedTwo = (allTarget[i].Money * multiplyInts[j]);
                                    Debug.Log(multiplyInts[j]);
                                    betMoney += (addedTwo);
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    int initInt = j;
                                    rowInts[initInt] += (addedTwo);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += (allTarget[i].Money);
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    int initInt = j;
                                    rowInts[initInt] += (allTarget[i].Money);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }

                            }


                        }

                    }
                    // Range labels follow the current series digit; scene 3 skips them.
                    if (sceneNum != 3)
                    {
                        for (int i = 0; i < rowRange.Length; i++)
                        {
                            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
                        }
                    }
                    // Totals are printed inside the set loop, so with several sets selected the
                    // figures are rewritten once per set and the last pass stands.
                    mainmoneyText.text = mainMoney.ToString();
                    if (apimain.advancebet.selectedTimes.Count > 0)
                    {
                        betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
                        }
                        Debug.Log(apimain.advancebet.selectedTimes.Count);
                    }
                    else
                    {
                        betText.text = (betMoney).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * multiplier).ToString();
                        }
                    }
                }

            }
        }
        else
        {
            // Scene 1: the set index j itself is the set digit, so the key is series digit + j +
            // two-digit index, and row j is that set's row.
            for (int j = 0; j < setsBool.Length; j++)
            {
                if (setsBool[j])
                {
                    initials = j.ToString();

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            // Keys here carry the series digit, so the same grid amounts reach a
                            // different key for each series.
                            allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }

                        if (allTarget[i].Money > 0)
                        {
                            if (betvalue.ContainsKey(allTarget[i].nameInt))
                            {
                                if (betvalue[allTarget[i].nameInt] > allTarget[i].Money)
                                {
                                    int minusVal = betvalue[allTarget[i].nameInt] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        int minusValTwo = (minusVal * multiplyInts[j]);
                                        betMoney -= minusValTwo;
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] -= (minusValTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney -= (minusVal);
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] -= (minusVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    int addedVal = allTarget[i].Money - betvalue[allTarget[i].nameInt];
                                    if (!fThree)
                                    {
                                        int addedTwo = (addedVal * multiplyInts[j]);
                                        betMoney += (addedTwo);
                                        Debug.Log(addedVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;

                                        rowInts[initInt] += (addedTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney += (addedVal);
                                        Debug.Log(addedVal);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        int initInt = j;
                                        rowInts[initInt] += (addedVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                                if (!fThree)
                                {
                                    int addedTwo = (allTarget[i].Money * multiplyInts[j]);
                                    Debug.Log(multiplyInts[j]);
                                    betMoney += (addedTwo);
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    int initInt = j;
                                    rowInts[initInt] += (addedTwo);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += (allTarget[i].Money);
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    int initInt = j;
                                    rowInts[initInt] += (allTarget[i].Money);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }

                            }


                        }

                    }
                    // Same label and total refresh as the scene 2 and 3 branch above.
                    if (sceneNum != 3)
                    {
                        for (int i = 0; i < rowRange.Length; i++)
                        {
                            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
                        }
                    }
                    mainmoneyText.text = mainMoney.ToString();
                    if (apimain.advancebet.selectedTimes.Count > 0)
                    {
                        betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
                        }
                        Debug.Log(apimain.advancebet.selectedTimes.Count);
                    }
                    else
                    {
                        betText.text = (betMoney).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * multiplier).ToString();
                        }
                    }
                }
            }
        }
    }
    public void tripleLogicSetsCheck()
    {
        // Counterpart of tripleLogicSeriesCheck for a set change. It writes the grid's positive
        // amounts into the clicked set's keys for every selected series, moving the row found from
        // each key. count tallies the selected series for the all-series check at the end.
        int count = 0;
        int counter = 0;

        // counter tallies unselected set toggles; when exactly ten are off, the all-sets toggle is
        // turned on.
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i].isOn)
            {
                counter++;
            }
        }
        if (counter == 10)
        {
            allSets.isOn = true;
        }
        // The selected object's name is parsed as a set index on every call, including calls from
        // code, so a selected object with a numeric name must exist each time; toggleYes only
        // keeps the current initials.
        int j = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (!toggleYes)
        {


            initials = alphaNames[j];
        }

        // Remembers which set's colour image scene 1 makes transparent below.
        colorStore = j;
        // Scene 3: keys are initials plus the two-digit index, with the box suffix. The series is
        // not part of the key, so every selected-series pass hits the same keys, and passes after
        // the first find them equal and change nothing.
        if (sceneNum == 3)
        {
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (seriesBool[i])
                {
                    count++;
                    initialsSeries = i.ToString();

                    for (int k = 0; k < allTarget.Length; k++)
                    {
                        if (k < 10)
                        {
                            allTarget[k].nameInt = initials + "0" + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }
                        else
                        {
                            allTarget[k].nameInt = initials + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }


                        if (allTarget[k].Money > 0)
                        {
                            string nameIntar = "";
                            if (sceneNum == 3)
                            {
                                // In box mode the stored key is the cell's name plus "B".
                                if (!BoxButton.interactable)
                                {
                                    nameIntar = allTarget[k].nameInt + "B";
                                }
                                else
                                {
                                    nameIntar = allTarget[k].nameInt;
                                }
                            }

                            if (betvalue.ContainsKey(nameIntar))
                            {
                                if (betvalue[nameIntar] > allTarget[k].Money)
                                {
                                    int minusVal = betvalue[nameIntar] - allTarget[k].Money;
                                    if (!fThree)
                                    {

                                        // The row index comes from the key's first character
                                        // mapped back through alphaNames, so a key starting with
                                        // alphaNames[4] updates row 4.
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        int minusValTwo = (minusVal * multiplyInts[initInt]);
                                        Debug.Log(multiplyInts[i]);
                                        betMoney -= minusValTwo;
                                        Debug.Log(minusVal);
                                        betvalue[nameIntar] = allTarget[k].Money;

                                        rowInts[initInt] -= (minusValTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        betMoney -= (minusVal);
                                        Debug.Log(minusVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] -= (minusVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    int addedVal = allTarget[k].Money - betvalue[nameIntar];
                                    if (!fThree)
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        int addedTwo = (addedVal * multiplyInts[initInt]);
                                        betMoney += (addedTwo);
                                        Debug.Log(addedVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] += (addedTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        betMoney += (addedVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] += (addedVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // New key: the amount is added, and the row is found from the
                                // key's first character before weighting.
                                betvalue.Add(nameIntar, allTarget[k].Money);
                                int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                if (!fThree)
                                {
                                    int addedTwo = (allTarget[k].Money * multiplyInts[initInt]);
                                    Debug.Log(multiplyInts[i]);
                                    betMoney += (addedTwo);
                                    betvalue[nameIntar] = allTarget[k].Money;
                                    rowInts[initInt] += (addedTwo);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    Debug.Log(initInt);
                                    betMoney += (allTarget[k].Money);
                                    betvalue[nameIntar] = allTarget[k].Money;
                                    rowInts[initInt] += (allTarget[k].Money);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }

                            }
                        }

                    }

                }

            }
        }
        else if (sceneNum == 2)
        {
            // Scene 2 follows the scene 3 path without box keys. Row labels are not touched inside
            // the loop; the positive rows are reprinted after it.
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (seriesBool[i])
                {
                    count++;
                    initialsSeries = i.ToString();

                    for (int k = 0; k < allTarget.Length; k++)
                    {
                        if (k < 10)
                        {
                            allTarget[k].nameInt = initials + "0" + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }
                        else
                        {
                            allTarget[k].nameInt = initials + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }


                        if (allTarget[k].Money > 0)
                        {
                            Debug.Log("q");
                            string nameIntar = "";
                            nameIntar = allTarget[k].nameInt;

                            if (betvalue.ContainsKey(nameIntar))
                            {
                                if (betvalue[nameIntar] > allTarget[k].Money)
                                {
                                    int minusVal = betvalue[nameIntar] - allTarget[k].Money;
                                    if (!fThree)
                                    {

                                        // Same row lookup as scene 3, through alphaNames on the
                                        // key's first character.
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        int minusValTwo = (minusVal * multiplyInts[initInt]);
                                        Debug.Log(multiplyInts[i]);
                                        betMoney -= minusValTwo;
                                        Debug.Log(minusVal);
                                        betvalue[nameIntar] = allTarget[k].Money;

                                        rowInts[initInt] -= (minusValTwo);

                                        if (sceneNum == 1)
                                        {
                                            rowTexts[initInt].text = rowInts[initInt].ToString();
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        betMoney -= (minusVal);
                                        Debug.Log(minusVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] -= (minusVal);

                                        if (sceneNum == 1)
                                        {
                                            rowTexts[initInt].text = rowInts[initInt].ToString();
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    int addedVal = allTarget[k].Money - betvalue[nameIntar];
                                    if (!fThree)
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        int addedTwo = (addedVal * multiplyInts[initInt]);
                                        betMoney += (addedTwo);
                                        Debug.Log(addedVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] += (addedTwo);

                                        if (sceneNum == 1)
                                        {
                                            rowTexts[initInt].text = rowInts[initInt].ToString();
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                        betMoney += (addedVal);
                                        betvalue[nameIntar] = allTarget[k].Money;
                                        rowInts[initInt] += (addedVal);

                                        if (sceneNum == 1)
                                        {
                                            rowTexts[initInt].text = rowInts[initInt].ToString();
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                betvalue.Add(nameIntar, allTarget[k].Money);
                                Debug.Log(nameIntar);
                                int initInt = alphaNames.IndexOf(nameIntar[0].ToString());
                                if (!fThree)
                                {
                                    int addedTwo = (allTarget[k].Money * multiplyInts[initInt]);
                                    Debug.Log(multiplyInts[i]);
                                    betMoney += (addedTwo);
                                    betvalue[nameIntar] = allTarget[k].Money;
                                    rowInts[initInt] += (addedTwo);

                                    if (sceneNum == 1)
                                    {
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    Debug.Log(initInt);
                                    betMoney += (allTarget[k].Money);
                                    betvalue[nameIntar] = allTarget[k].Money;
                                    rowInts[initInt] += (allTarget[k].Money);

                                    if (sceneNum == 1)
                                    {
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }

                            }
                        }

                    }

                }

            }
            // Rows at zero keep their old text here.
            for (int i = 0; i < rowTexts.Length; i++)
            {
                if (rowInts[i] > 0)
                {
                    rowTexts[i].text = rowInts[i].ToString();
                }
            }
        }
        else
        {
            // Scene 1: initials parsed as an integer picks the border colour, so it must be a
            // digit string, and the current set's image goes transparent.
            border.color = borderColor[int.Parse(initials)];
            colorSets[colorStore].color = alphaCol;


            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (seriesBool[i])
                {
                    Debug.Log("asdad");
                    count++;
                    initialsSeries = i.ToString();

                    for (int k = 0; k < allTarget.Length; k++)
                    {
                        if (k < 10)
                        {
                            // Scene 1 key: series digit + set prefix + two-digit index, rebuilt
                            // for every selected series, so the same grid amounts are copied into
                            // each selected series.
                            allTarget[k].nameInt = initialsSeries + initials + "0" + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }
                        else
                        {
                            allTarget[k].nameInt = initialsSeries + initials + k.ToString();
                            allTarget[k].nameText.text = allTarget[k].nameInt;
                        }


                        if (allTarget[k].Money > 0)
                        {
                            Debug.Log("asdad");
                            if (betvalue.ContainsKey(allTarget[k].nameInt))
                            {
                                if (betvalue[allTarget[k].nameInt] > allTarget[k].Money)
                                {
                                    int minusVal = betvalue[allTarget[k].nameInt] - allTarget[k].Money;
                                    if (!fThree)
                                    {

                                        // The row index is the key's second character, the set
                                        // digit, so key "3507" updates row 5.
                                        int initInt = int.Parse(allTarget[k].nameInt[1].ToString());
                                        int minusValTwo = (minusVal * multiplyInts[initInt]);
                                        Debug.Log(multiplyInts[i]);
                                        betMoney -= minusValTwo;
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[k].nameInt] = allTarget[k].Money;

                                        rowInts[initInt] -= (minusValTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = int.Parse(allTarget[k].nameInt[1].ToString());
                                        betMoney -= (minusVal);
                                        Debug.Log(minusVal);
                                        betvalue[allTarget[k].nameInt] = allTarget[k].Money;
                                        rowInts[initInt] -= (minusVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    int addedVal = allTarget[k].Money - betvalue[allTarget[k].nameInt];
                                    if (!fThree)
                                    {
                                        int initInt = int.Parse(allTarget[k].nameInt[1].ToString());
                                        int addedTwo = (addedVal * multiplyInts[initInt]);
                                        betMoney += (addedTwo);
                                        Debug.Log(addedVal);
                                        betvalue[allTarget[k].nameInt] = allTarget[k].Money;
                                        rowInts[initInt] += (addedTwo);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        int initInt = int.Parse(allTarget[k].nameInt[1].ToString());
                                        betMoney += (addedVal);
                                        betvalue[allTarget[k].nameInt] = allTarget[k].Money;
                                        rowInts[initInt] += (addedVal);
                                        rowTexts[initInt].text = rowInts[initInt].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // New key: added first, then its set digit picks the row that
                                // grows.
                                betvalue.Add(allTarget[k].nameInt, allTarget[k].Money);
                                int initInt = int.Parse(allTarget[k].nameInt[1].ToString());
                                if (!fThree)
                                {
                                    int addedTwo = (allTarget[k].Money * multiplyInts[initInt]);
                                    Debug.Log(multiplyInts[i]);
                                    betMoney += (addedTwo);
                                    betvalue[allTarget[k].nameInt] = allTarget[k].Money;
                                    rowInts[initInt] += (addedTwo);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += (allTarget[k].Money);
                                    betvalue[allTarget[k].nameInt] = allTarget[k].Money;
                                    rowInts[initInt] += (allTarget[k].Money);
                                    rowTexts[initInt].text = rowInts[initInt].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[initInt].text = (rowInts[initInt] * 2).ToString();
                                    }
                                }

                            }


                        }

                    }
                }
            }
            // Range labels follow the last series the loop visited.
            for (int i = 0; i < rowRange.Length; i++)
            {
                rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
            }
        }

        // With all ten series counted as selected, the all-series toggle is turned on.
        if (count == 10)
        {
            allSeries.isOn = true;
        }
        // Totals as elsewhere: betText is betMoney times the number of selected advance times when
        // there are any, and betDoubleText is that times multiplier, or times 10 in scene 3.
        mainmoneyText.text = mainMoney.ToString();

        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
            }
            Debug.Log(apimain.advancebet.selectedTimes.Count);
        }
        else
        {
            betText.text = (betMoney).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * multiplier).ToString();
            }
        }

    }
    public void tripleLogicSeriesClear()
    {
        Debug.Log("whay");
        // Makes the clicked series the only one selected. toggleYes is held up while the toggles
        // reset, multi-bet inputs are zeroed, the grid is saved under its old keys, and then the
        // cells are renamed to the clicked series and reloaded.
        toggleYes = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        for (int i = 0; i < series.Length; i++)
        {
            series[i].isOn = false;
            seriesBool[i] = false;
        }
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (allTarget[i].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                }
                else
                {
                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                }
            }
        }
        initialsSeries = EventSystem.current.currentSelectedGameObject.name;
        Debug.Log(initialsSeries);
        // The clicked object's name must parse to a valid index into seriesBool.
        seriesBool[int.Parse(initialsSeries)] = true;
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (i < 10)
            {
                // Scene 1 key shape: series digit + set prefix + two-digit index.
                allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            else
            {
                allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }

            if (betvalue.ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                // Cells with a stored stake are tinted cyan and empty ones white, which marks the
                // numbers that already carry a bet in this series.
                allTarget[i].inputField.image.color = Color.cyan;
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
                allTarget[i].inputField.image.color = Color.white;
            }

        }
        // Range labels switch to the new series, so series "2" gives "2000-2099" for row 0.
        for (int i = 0; i < rowRange.Length; i++)
        {
            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
        }
        toggleYes = false;
        Debug.Log("0020");
    }
    public void setsFromSeries()
    {
        // Acts only when more than one set toggle is on. It collapses the selection to the clicked
        // set, saving the grid first; unlike tripleLogicSetsClear, it does not rename or reload
        // the cells.
        int count = 0;
        for (int i = 0; i < sets.Length; i++)
        {
            if (sets[i].isOn)
            {
                count++;

            }
        }
        if (count > 1)
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].money = 0;
                multBets[i].tmpIn.text = "";
            }
            toggleYes = true;
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].isOn = false;
                setsBool[i] = false;
                colorSets[i].color = Color.white;

            }
            string nameIntar = "";
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (sceneNum == 3)
                    {
                        // Box mode in scene 3 saves under the cell name plus "B".
                        if (!BoxButton.interactable)
                        {
                            nameIntar = allTarget[i].nameInt + "B";
                        }
                        else
                        {
                            nameIntar = allTarget[i].nameInt;
                        }
                    }
                    else
                    {
                        nameIntar = allTarget[i].nameInt;
                    }
                    if (!betvalue.ContainsKey(nameIntar))
                    {
                        betvalue.Add(nameIntar, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[nameIntar] = allTarget[i].Money;
                    }

                }
            }
            // The clicked object's name must be the set index; scene 2 also hands it to hkUP.
            int j = int.Parse(EventSystem.current.currentSelectedGameObject.name);
            if (sceneNum == 2)
            {
                hkUP.j = j;
            }
            initials = alphaNames[j];
            setsBool[j] = true;
            colorStore = j;
            toggleYes = false;
        }
    }
    public void seriesFromSets()
    {
        // With more than one series toggle on, reduces the selection to the series the grid
        // already shows, saving the grid first and then reloading it under scene 1 keys.
        int count = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (series[i].isOn)
            {
                count++;

            }
        }
        if (count > 1)
        {
            Debug.Log("whay");
            toggleYes = true;
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].money = 0;
                multBets[i].tmpIn.text = "";
            }
            for (int i = 0; i < series.Length; i++)
            {
                series[i].isOn = false;
                seriesBool[i] = false;
            }

            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
            // The current series is the first character of the first cell's key, which must be a
            // digit; a key of "3507" keeps series 3.
            initialsSeries = allTarget[0].nameInt[0].ToString();
            seriesBool[int.Parse(initialsSeries)] = true;
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }

            }
            for (int i = 0; i < rowRange.Length; i++)
            {
                rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
            }
            toggleYes = false;
            Debug.Log("0020");
        }
    }
    public void seriesIndiClear(string first)
    {
        Debug.Log("whay");
        // Removes every stake whose key starts with the given series character and takes it off
        // that key's row. Keys are gathered first and removed after the loop, because changing a
        // SortedDictionary while enumerating it throws.
        List<string> keysToRemove = new List<string>();
        foreach (KeyValuePair<string, int> val in betvalue)
        {

            if (val.Key[0].ToString() == first)
            {
                keysToRemove.Add(val.Key);
                Debug.Log(val.Key[1]);
                if (!fThree)
                {
                    // The row index is the key's second character, so keys must have a digit
                    // there. Key "3507" with stake 4 and weight 2 takes 8 from row 5.
                    int j = int.Parse(val.Key[1].ToString());
                    rowInts[j] -= (val.Value) * multiplyInts[j];
                    Debug.Log("fthree");
                }
                else
                {
                    int j = int.Parse(val.Key[1].ToString());
                    rowInts[j] -= (val.Value);
                    Debug.Log("fthree");
                }
            }

        }
        for (int i = 0; i < keysToRemove.Count; i++)
        {
            betvalue.Remove(keysToRemove[i]);
        }
        Debug.Log("???");
        // betMoney is recomputed as the sum of the rows, and every row label is reprinted, zeros
        // included.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            rowTexts[i].text = rowInts[i].ToString();
            if (sceneNum == 1)
            {
                rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
            }
            betMoney += rowInts[i];
        }
        // If the grid shows the cleared series, it moves to the highest-indexed selected series
        // and set, using those indices as the digits, and reloads.
        if (allTarget[0].nameInt[0].ToString() == first)
        {
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (seriesBool[i])
                {
                    initialsSeries = i.ToString();
                }
                if (setsBool[i])
                {
                    initials = i.ToString();
                }
            }
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";

                }

            }
        }

        if (sceneNum == 1)
        {
            // In scene 1, once the count of unselected series reaches ten, the first cell's series
            // is selected again so the page keeps one series selected.
            int count = 0;
            for (int i = 0; i < series.Length; i++)
            {
                if (!seriesBool[i])
                {
                    count++;
                }
                if (count == 10)
                {
                    seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
                }
            }
            betDoubleText.text = (betMoney * 10).ToString();
        }

        // seriesYes brackets the reset of allSeries, so allSeriesToggle does its work only when it
        // is down.
        seriesYes = true;
        allSeries.isOn = false;
        seriesYes = false;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = (betMoney).ToString();

        // Scene 3 shows ten times betMoney; other scenes show betMoney times multiplier.
        if (sceneNum == 3)
        {
            betDoubleText.text = (betMoney * 10).ToString();
        }
        else
        {
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
    }
    public void setsIndiClear(string first)
    {
        // Removes every stake for one set, passed as its index string, and resets that set's row.
        // Matching compares the key's second character with first, which scene 2 first replaces
        // with that index's alphaNames entry. Matched amounts come off row k without weight, and
        // keys are collected before removal for the same enumeration reason as in seriesIndiClear.
        List<string> keysToRemove = new List<string>();
        int k = int.Parse(first);
        if (sceneNum == 2)
        {
            first = alphaNames[int.Parse(first)];
        }
        foreach (KeyValuePair<string, int> val in betvalue)
        {
            Debug.Log(val.Key[0].ToString() + "  " + first);
            if (val.Key[1].ToString() == first)
            {
                rowInts[k] -= (val.Value);
                keysToRemove.Add(val.Key);
            }
        }
        for (int i = 0; i < keysToRemove.Count; i++)
        {
            Debug.Log(keysToRemove[i]);
            betvalue.Remove(keysToRemove[i]);
        }
        Debug.Log(allTarget[0].nameInt[0].ToString() + "  " + first);
        // If the grid shows the cleared set, it switches to the highest-indexed selected set's
        // alphaNames prefix and reloads.
        if (allTarget[0].nameInt[1].ToString() == first)
        {
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (setsBool[i])
                {
                    initials = alphaNames[i];
                    Debug.Log(initials);
                }
            }
            if (sceneNum == 3 || sceneNum == 2)
            {
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (i < 10)
                    {
                        allTarget[i].nameInt = initials + "0" + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    else
                    {
                        allTarget[i].nameInt = initials + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }

                    if (betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        allTarget[i].Money = betvalue[allTarget[i].nameInt];
                        allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                        allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                        allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    }
                    else
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";

                    }

                }
            }
            else
            {
                // Scene 1 also makes the cleared set's colour image transparent before reloading
                // with series digit keys.
                colorStore = k;
                colorSets[colorStore].color = alphaCol;
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (i < 10)
                    {
                        allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    else
                    {
                        allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }

                    if (betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        allTarget[i].Money = betvalue[allTarget[i].nameInt];
                        allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                        allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                        allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    }
                    else
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";

                    }
                }
            }


        }
        mainmoneyText.text = mainMoney.ToString();
        betText.text = (betMoney).ToString();
        // The cleared row is zeroed and blanked outright, whatever the subtraction above left in
        // it.
        rowInts[k] = 0;
        Debug.Log(first);
        rowTexts[k].text = "";
        if (sceneNum == 1)
        {
            // In scene 1, first is still the digit string, so it indexes rowRangeTwo directly.
            rowRangeTwo[int.Parse(first)].text = "";
        }
        seriesYes = true;
        Debug.Log("???");
        // betMoney is rebuilt from the rows; scene 2 reprints only positive rows, while other
        // scenes reprint all of them.
        betMoney = 0;
        if (sceneNum == 2)
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                if (rowInts[i] > 0)
                {
                    rowTexts[i].text = rowInts[i].ToString();
                }
                betMoney += rowInts[i];
            }

        }
        else
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                rowTexts[i].text = rowInts[i].ToString();
                if (sceneNum == 1)
                {
                    rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
                }
                betMoney += rowInts[i];
            }
        }

        // Inside the seriesYes bracket, so allSetsToggle does nothing for this reset.
        allSets.isOn = false;
        seriesYes = false;
        int setsOff = 0;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = (betMoney).ToString();
        if (sceneNum == 1)
        {
            // Scene 1: once all ten sets count as unselected, the grid cells are zeroed and set 0
            // is selected again.
            for (int i = 0; i < sets.Length; i++)
            {
                if (!setsBool[i])
                {
                    setsOff++;
                }
                if (setsOff == 10)
                {
                    for (int j = 0; j < allTarget.Length; j++)
                    {


                        allTarget[j].Money = 0;
                        allTarget[j].middleMoney = 0;
                        allTarget[j].thisVal = 0;
                        allTarget[j].inputField.text = "";


                    }
                    setsBool[0] = true;
                }
            }
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
        else
        {
            for (int i = 0; i < sets.Length; i++)
            {
                if (!setsBool[i])
                {
                    setsOff++;
                }
                // Other scenes run clearFunc once twenty unselected sets are counted.
                if (setsOff == 20)
                {
                    clearFunc();
                }
            }
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
    }

    public void tripleLogicSetsClear()
    {
        // Makes the clicked set the only selected one. Inputs are zeroed, all set toggles go off
        // and white, and the grid is saved under its old keys (with the box suffix in scene 3);
        // then the clicked index becomes the set, and the cells are renamed and reloaded.
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {

            sets[i].isOn = false;
            setsBool[i] = false;
            colorSets[i].color = Color.white;

        }
        string nameIntar = "";
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (allTarget[i].Money > 0)
            {
                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable)
                    {
                        nameIntar = allTarget[i].nameInt + "B";
                    }
                    else
                    {
                        nameIntar = allTarget[i].nameInt;
                    }
                }
                else
                {
                    nameIntar = allTarget[i].nameInt;
                }
                if (!betvalue.ContainsKey(nameIntar))
                {
                    betvalue.Add(nameIntar, allTarget[i].Money);
                }
                else
                {
                    betvalue[nameIntar] = allTarget[i].Money;
                }

            }
        }
        // The clicked object's name is the set index; it selects the alphaNames prefix and the
        // setsBool entry and, in scene 1, the border colour.
        int j = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (sceneNum == 2)
        {
            hkUP.j = j;
        }
        initials = alphaNames[j];
        setsBool[j] = true;
        colorStore = j;
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                // Lookups use the stored key shape, which in scene 3 box mode is the cell name
                // plus "B".
                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable)
                    {
                        nameIntar = allTarget[i].nameInt + "B";
                    }
                    else
                    {
                        nameIntar = allTarget[i].nameInt;
                    }
                }
                else
                {
                    nameIntar = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(nameIntar))
                {
                    allTarget[i].Money = betvalue[nameIntar];
                    allTarget[i].middleMoney = betvalue[nameIntar];
                    allTarget[i].thisVal = betvalue[nameIntar];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    allTarget[i].inputField.image.color = Color.cyan;
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                    allTarget[i].inputField.image.color = Color.white;

                }

            }
        }
        else
        {
            // Scene 1: the set's image goes transparent, the border takes the set's colour, and
            // keys include the series digit.
            colorSets[colorStore].color = alphaCol;
            border.color = borderColor[j];
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    allTarget[i].inputField.image.color = Color.cyan;

                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                    allTarget[i].inputField.image.color = Color.white;

                }
            }
        }
        toggleYes = false;

    }
    /// <summary>
    /// Handles the all-series toggle: on selects and applies every series; off clears the grid and
    /// keeps only the series on screen selected.
    /// </summary>
    public void allSeriesToggle()
    {
        int count = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!series[i])
            {
                count++;
            }
        }
        Debug.Log(count);
        // toggleYes is held for the whole handler, so the per-series calls below keep the
        // initialsSeries set in the loop.
        toggleYes = true;
        if (!seriesYes)
        {


            if (count < 10)
            {

                // Turning on selects each series in turn and runs tripleLogicSeriesCheck for it,
                // which copies the grid's positive amounts into every selected set under that
                // series.
                if (allSeries.isOn)
                {
                    for (int i = 0; i < series.Length; i++)
                    {
                        series[i].isOn = true;
                        seriesBool[i] = true;
                        initialsSeries = i.ToString();
                        tripleLogicSeriesCheck();
                    }
                }
                else
                {
                    // Turning off wipes every stake, row total, row label and cell, then selects
                    // only the series of the first cell's key, whose first character must be a
                    // digit.
                    toggleYes = true;
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";

                    }
                    betvalue.Clear();
                    for (int i = 0; i < rowInts.Length; i++)
                    {
                        rowInts[i] = 0;
                        rowRangeTwo[i].text = "";
                        rowTexts[i].text = "";
                    }
                    Debug.Log("???");
                    betMoney = 0;
                    for (int i = 0; i < series.Length; i++)
                    {
                        series[i].isOn = false;
                        seriesBool[i] = false;
                    }
                    seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;

    }
    public void allSetsToggle()
    {
        int count = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        // Same structure as allSeriesToggle, applied to sets.
        toggleYes = true;
        if (!seriesYes)
        {


            if (count < 10)
            {


                if (allSets.isOn)
                {
                    // Each set is selected and its alphaNames prefix made current before
                    // tripleLogicSetsCheck runs, which then writes the grid's amounts into that
                    // set's keys for every selected series.
                    for (int i = 0; i < sets.Length; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        tripleLogicSetsCheck();

                    }
                }
                else
                {
                    // Turning off zeroes the cells and multi-bet inputs and unselects every set.
                    // Scene 2 also runs clearFunc, which in that scene resets apimain's inputs and
                    // the chip value but leaves betvalue as it is.
                    toggleYes = true;
                    for (int i = 0; i < setsBool.Length; i++)
                    {
                        sets[i].isOn = false;
                    }
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }
                    for (int i = 0; i < multBets.Length; i++)
                    {
                        multBets[i].money = 0;
                        multBets[i].tmpIn.text = "";
                    }
                    if (sceneNum == 2)
                    {
                        clearFunc();
                    }
                    for (int i = 0; i < sets.Length; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }
                    // The set on screen is found from its key character via alphaNames: the second
                    // character in scene 1 keys, the first in the other scenes.
                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString())] = true;
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;

    }
    public void allSetsToggleFirstHalf()
    {
        int count;
        // Before acting, any set whose toggle is off is unselected in setsBool, so the flags match
        // the toggles.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }

        count = 0;
        for (int i = 0; i < 10; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        toggleYes = true;
        if (!seriesYes)
        {


            if (count < 10)
            {


                // Turning on selects sets 0 to 9 and applies the grid to each through
                // tripleLogicSetsCheck.
                if (half.isOn)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        tripleLogicSetsCheck();

                    }
                }
                else
                {
                    // Turning off runs setsIndiClear for each of sets 0 to 9, which removes their
                    // keys and resets their rows.
                    toggleYes = true;
                    for (int i = 0; i < 10; i++)
                    {
                        setsIndiClear(i.ToString());
                    }
                    // The cells are zeroed only if the set on screen is in the first half.
                    if (alphaNames.IndexOf(allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString()) < 10)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {

                            allTarget[i].Money = 0;
                            allTarget[i].middleMoney = 0;
                            allTarget[i].thisVal = 0;
                            allTarget[i].inputField.text = "";

                        }
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        rowInts[i] = 0;
                        rowTexts[i].text = "";
                        if (sceneNum == 1)
                        {
                            rowRangeTwo[i].text = "";
                        }
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }
                    // The set on screen is selected again, even when it was one of those just
                    // cleared.
                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString())] = true;
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;

    }
    public void allSetsToggleSecondHalf()
    {
        int count;
        // Same as allSetsToggleFirstHalf, for sets from index 10 to the end.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }
        count = 0;
        for (int i = 10; i < series.Length; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        toggleYes = true;
        if (!seriesYes)
        {

            if (count < 10)
            {

                // Turning on selects sets 10 onward and applies the grid to each through
                // tripleLogicSetsCheck.
                if (secondHalf.isOn)
                {
                    for (int i = 10; i < sets.Length; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        tripleLogicSetsCheck();
                    }
                }
                else
                {
                    toggleYes = true;
                    // Turning off clears each set from index 10 onward through setsIndiClear,
                    // which removes its keys and resets its row.
                    for (int i = 10; i < sets.Length; i++)
                    {
                        setsIndiClear(i.ToString());
                    }
                    // An index of 10 or more means the set on screen is in the second half, so its
                    // cells are zeroed.
                    if (alphaNames.IndexOf(allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString()) >= 10)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {

                            allTarget[i].Money = 0;
                            allTarget[i].middleMoney = 0;
                            allTarget[i].thisVal = 0;
                            allTarget[i].inputField.text = "";

                        }
                    }
                    // Rows from index 10 onward are zeroed and blanked.
                    for (int i = 10; i < rowInts.Length; i++)
                    {
                        rowInts[i] = 0;
                        rowTexts[i].text = "";
                        if (sceneNum == 1)
                        {
                            rowRangeTwo[i].text = "";
                        }
                    }
                    Debug.Log("???");
                    betMoney = 0;
                    for (int i = 10; i < sets.Length; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }
                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString())] = true;
                    Debug.Log(allTarget[0].nameInt[1].ToString());
                    toggleYes = false;
                }
            }

        }
        toggleYes = false;

    }
    public void evenButtons()
    {
        // Hides the cells at even positions and shows the odd ones with their labels, two at a
        // time, so allTarget needs an even length; the first ten multi-bet inputs are switched the
        // same way.
        for (int i = 0; i < allTarget.Length; i += 2)
        {
            allTarget[i].gameObject.SetActive(false);
            allTarget[i].nameText.gameObject.SetActive(false);
            allTarget[i + 1].gameObject.SetActive(true);
            allTarget[i + 1].nameText.gameObject.SetActive(true);
        }
        for (int i = 0; i < 10; i += 2)
        {
            multBets[i].gameObject.SetActive(false);
            multBets[i + 1].gameObject.SetActive(true);
        }
    }
    public void oddButtons()
    {
        // Mirror of evenButtons: odd positions are hidden and even ones shown.
        for (int i = 1; i < allTarget.Length; i += 2)
        {
            allTarget[i].gameObject.SetActive(false);
            allTarget[i].nameText.gameObject.SetActive(false);
            allTarget[i - 1].gameObject.SetActive(true);
            allTarget[i - 1].nameText.gameObject.SetActive(true);
        }
        for (int i = 1; i < 10; i += 2)
        {
            multBets[i].gameObject.SetActive(false);
            multBets[i - 1].gameObject.SetActive(true);
        }
    }
    public void allButtons()
    {
        // Shows every cell, label and multi-bet input again.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].gameObject.SetActive(true);
            allTarget[i].nameText.gameObject.SetActive(true);
        }
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].gameObject.SetActive(true);
        }
    }
    public void seriesChanges()
    {
        // Forwards to tripleLogicSeriesCheck.
        tripleLogicSeriesCheck();
    }
    public void setsChanges()
    {
        // Forwards to tripleLogicSetsCheck.
        tripleLogicSetsCheck();
    }
    public void horiZontalRows()
    {
        // The clicked object's name gives the first cell of a run of ten, and each of the ten
        // cells runs its own assignMoneyFunc, so j = 30 covers cells 30 to 39. j must leave ten
        // cells before the end of allTarget.
        int j = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        for (int i = j; i < j + 10; i++)
        {
            allTarget[i].assignMoneyFunc();
        }
    }
    public void verticalRows()
    {
        // Steps by 10 from the clicked index up to 99, so j = 3 covers cells 3, 13 and so on up to
        // 93. The bound is fixed at 100, so allTarget needs 100 cells to cover every start index.
        int j = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        for (int i = j; i < 100; i += 10)
        {
            allTarget[i].assignMoneyFunc();
        }
    }
    public void allRowsthree()
    {
        // Runs assignMoneyFunc on every cell.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].assignMoneyFunc();
        }
    }
    public void clearFunc()
    {
        // Scene 1 wipes all betting state: the stake map, multi-bet inputs, cells (back to white),
        // row totals and labels, betMoney and every series and set toggle, with toggleYes held
        // while the toggles reset.
        if (sceneNum == 1)
        {
            betvalue.Clear();
            toggleYes = true;
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].money = 0;
                multBets[i].tmpIn.text = "";
            }
            for (int i = 0; i < allTarget.Length; i++)
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
                allTarget[i].inputField.image.color = Color.white;
            }
            for (int i = 0; i < rowInts.Length; i++)
            {
                rowInts[i] = 0;
                rowTexts[i].text = "";
                if (sceneNum == 1)
                {
                    rowRangeTwo[i].text = "";
                }
            }

            Debug.Log("???");
            betMoney = 0;
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].isOn = false;
                series[i].isOn = false;
                seriesBool[i] = false;
                setsBool[i] = false;
                colorSets[i].color = Color.white;
            }
            toggleYes = false;
            mainmoneyText.text = mainMoney.ToString();
            betText.text = (betMoney).ToString();
            betDoubleText.text = (betMoney * 2).ToString();
            if (sceneNum == 1)
            {
                // Afterwards, the series and set of the grid's current keys are selected again.
                // They are read from the first cell's first character and the second cell's second
                // character, both digits in scene 1, and that set's image goes transparent.
                seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
                setsBool[int.Parse(allTarget[1].nameInt[1].ToString())] = true;
                colorSets[int.Parse(allTarget[1].nameInt[1].ToString())].color = alphaCol;
                betDoubleText.text = (betMoney * 10).ToString();
                // The bet labels end as betMoney times multiplier, which is 0 after the wipe.
                betDoubleText.text = (betMoney * multiplier).ToString();
            }
            else
            {
                seriesBool[0] = true;
                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable || !stanButton.interactable)
                    {
                       setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
                    }
                }
                else
                {
                    Debug.Log(alphaNames.IndexOf(allTarget[1].nameInt[0].ToString()));
                    setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
                }
            }
            if (sceneNum == 2)
            {
                if (familyTogg.isOn)
                {
                    familyTogg.isOn = false;
                }
                half.isOn = false;
                secondHalf.isOn = false;
                apimain.advancebet.outSelectNums.text = "";
            }
            // The advance selection label and both all-toggles are reset as well.
            apimain.advancebet.selectNums.text = "";
            allSeries.isOn = false;
            allSets.isOn = false;
        }
        else
        {

            // Other scenes clear apimain's number fields, range entries and multiplier inputs,
            // return the chip to 10 and blank the bet label; betvalue and the rows are left as
            // they are.
            for (int i = 0; i < apimain.fields.Length; i++)
            {
                apimain.fields[i].inputfield.text = "";
            }
            for (int i = 0; i < apimain.pattarange.Length; i++)
            {
                apimain.pattarange[i].nums = 0;
                apimain.pattarange[i].fromField.text = "";
                apimain.pattarange[i].toField.text = "";
            }
            for (int i = 0; i < apimain.pattamult.Length; i++)
            {
                apimain.pattamult[i].tmpIn.text = "";
            }
            tenCoins();
            betMoney = 0;
            betText.text = "";
        }

        // Both paths finish by clearing the advance-bet selection.
        apimain.advancebet.clearAll();
    }
    public void thirtyCoins()
    {
        // Each chip button sets multiplier to its value, lights only the matching highlight and
        // asks apimain to recompute its total. Highlight indices by value: 10 is 0, 20 is 1, 30 is
        // 2, 40 is 3, 50 is 4, 70 is 5, 100 is 6 and 500 is 7.
        multiplier = 30;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[2].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void fiveHundredCoins()
    {
        // Chip 500 uses the last highlight, index 7.
        multiplier = 500;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[7].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void tenCoins()
    {
        // Chip 10 is the default that clearFunc returns to outside scene 1.
        multiplier = 10;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void twentyCoins()
    {
        // Chip 20, highlight index 1.
        multiplier = 20;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[1].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void fourtyCoins()
    {
        // Chip 40, highlight index 3.
        multiplier = 40;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[3].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void seventyoins()
    {
        // Chip 70, highlight index 5.
        multiplier = 70;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[5].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void fifityCoins()
    {
        // Chip 50, highlight index 4.
        multiplier = 50;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[4].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void hundredCoins()
    {
        // Chip 100, highlight index 6.
        multiplier = 100;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
        apimain.calculateTotal();
    }
    public void advancedBetFunc()
    {
        // Shows the advance-bet panel.
        advanceObj.SetActive(true);
    }
    // right click functions
    public void cancelBetRight()
    {
        // Zeroes every cell's amounts and text but leaves betvalue and the row totals untouched,
        // so a later reload from the map brings stored amounts back.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;

        }
    }
    public void cancelbetClear()
    {
        // Same as cancelBetRight, and also deletes each cell's PlayerPrefs entry stored under
        // "allTarget" plus its index.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allTarget" + i.ToString());
        }
    }
    /// <summary>
    /// Marked Serializable so Unity serializers can handle its public fields. Names and values sit
    /// in separate lists that start empty, so any pairing is by position and nothing here keeps
    /// their lengths equal.
    /// </summary>
    [Serializable]
    public class jsonClassThousand
    {
        /// <summary>
        /// Values are floats, while the stake map holds ints.
        /// </summary>
        public List<float> keyvalue = new List<float>();
        public List<string> keyName = new List<string>();
    }
    /// <summary>
    /// Same shape using arrays; unlike the lists above, these stay null until assigned.
    /// </summary>
    [Serializable]
    public class jsonClassHundred
    {
        public float[] keyvalue;
        public string[] keyName;

    }
    /// <summary>
    /// Same layout as jsonClassHundred.
    /// </summary>
    [Serializable]
    public class jsonClassTen
    {
        public float[] keyvalue;
        public string[] keyName;
    }
}
