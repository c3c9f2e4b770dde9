/*
 * Keeps one bet cell's amount in three counters, Money, middleMoney and thisVal, and keeps them in
 * step with a TMP input field. When funtarget.familytree is set, a typed or cleared amount is
 * copied to every active cell of inputFieldArray and reported once through
 * funtarget.multipleSelect. Otherwise only this cell changes, through assignMoneyFunc, and is then
 * reported with thisVal. assignMoneyFuncOut applies a signed change from outside and, for a
 * non-zero result, reruns inputMoney so the same checks and report follow. onselect and onDeselect
 * colour this field or the whole group.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class buttonHoldTripleFun : MonoBehaviour
{
    public int Money;
    /// <summary>
    /// Trial total: a change lands here first and is checked against thousandmainLogic.limit, and
    /// is set back to thisVal when rejected.
    /// </summary>
    public int middleMoney;
    public int thisVal;
    public thousandmainLogic funtarget;
    public TextMeshProUGUI nameText;
    public string nameInt;
    public string fp;
    public string bp;
    public string sp;
    public TMP_InputField inputField;
    private bool parseDone;
    /// <summary>
    /// Slot 0 is overwritten with this component on each grouped input, so the cell that received
    /// the input leads the group.
    /// </summary>
    public buttonHoldTripleFun[] inputFieldArray;

    public void inputMoney()
    {
        int inputnum;
        var currentBet = GetComponent<buttonHoldTripleFun>();
        // On failure TryParse leaves inputnum at 0, which is the value the cleared group reports
        // to multipleSelect below.
        parseDone = int.TryParse(inputField.text, out inputnum);
        if (parseDone)
        {
            if (funtarget.familytree)
            {
                inputFieldArray[0] = currentBet;
                if (inputFieldArray[0])
                {
                    for (var i = 0; i < inputFieldArray.Length; i++)
                    {
                        if (inputFieldArray[i].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[i].inputField.text = inputnum.ToString();
                            inputFieldArray[i].middleMoney = inputnum;
                            inputFieldArray[i].Money = inputnum;
                            inputFieldArray[i].thisVal = inputnum;
                        }
                    }

                    funtarget.multipleSelect(currentBet, inputnum);
                }
            }
            else
            {
                assignMoneyFunc();
            }
        }
        else
        {
            if (funtarget.familytree)
            {
                inputFieldArray[0] = currentBet;
                if (inputFieldArray[0])
                {
                    for (var j = 0; j < inputFieldArray.Length; j++)
                    {
                        if (inputFieldArray[j].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[j].inputField.text = "";
                            inputFieldArray[j].middleMoney = 0;
                            inputFieldArray[j].Money = 0;
                            inputFieldArray[j].thisVal = 0;
                        }
                    }

                    funtarget.multipleSelect(currentBet, inputnum);
                }
            }
            else
            {
                Money = 0;
                middleMoney = 0;
                thisVal = 0;
                inputField.text = "";
            }
        }

        // Skipped in group mode, where multipleSelect has already been called. Here thisVal holds
        // the accepted, reverted or zeroed amount.
        if (!funtarget.familytree)
        {
            funtarget.multipleSelect(currentBet, thisVal);
            funtarget.thousandOpti = false;
        }
    }

    public void onselect()
    {
        // gameObject.name must be an integer, or int.Parse throws.
        funtarget.keyboardCon.field = int.Parse(gameObject.name);
        funtarget.keyboardCon.calKun = funtarget.keyboardCon.field;
        if (funtarget.familytree)
        {
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                inputFieldArray[i].inputField.image.color = Color.yellow;
            }
        }
        else
        {
            inputField.image.color = Color.yellow;
        }
    }

    public void onDeselect()
    {
        if (funtarget.familytree)
        {
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                // A field with text turns cyan and an empty one turns white.
                if (inputFieldArray[i].inputField.text.Length > 0)
                {
                    inputFieldArray[i].inputField.image.color = Color.cyan;
                }
                else
                {
                    inputFieldArray[i].inputField.image.color = Color.white;
                }
            }
        }
        else
        {
            if (inputField.text.Length > 0)
            {
                inputField.image.color = Color.cyan;
            }
            else
            {
                inputField.image.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Accepts a typed amount only if it is no more than mainMoney and no more than 999. A larger
    /// amount leaves Money and thisVal unchanged, puts middleMoney back to thisVal and shows thisVal
    /// again.
    /// </summary>
    public void assignMoneyFunc()
    {
        if (!funtarget.familytree)
        {
            // Reached from inputMoney only after TryParse succeeded; a direct call with
            // non-numeric text throws here.
            var inmoney = int.Parse(inputField.text);
            if (funtarget.mainMoney >= inmoney)
            {
                middleMoney = inmoney;
                if (middleMoney >= thousandmainLogic.limit)
                {
                    middleMoney = thisVal;
                }
                else
                {
                    Money = inmoney;
                    inputField.image.color = Color.cyan;
                    thisVal = inmoney;
                    inputField.text = thisVal.ToString();
                }
            }
            // Example: thisVal 20, mainMoney 30, typed 50: the first check fails, thisVal stays 20
            // and the field shows 20 again; with thisVal 0 it would be blanked.
            if (thisVal != inmoney)
            {
                inputField.text = thisVal == 0 ? "" : thisVal.ToString();
            }
        }
    }

    public void assignMoneyFuncOut(int mon, bool foc)
    {
        if (!funtarget.hockeyDont)
        {
            middleMoney = middleMoney + mon;
            // Example: middleMoney and thisVal at 30 and mon -40 give -10, so middleMoney goes
            // back to 30 and nothing else changes.
            if (middleMoney >= thousandmainLogic.limit || middleMoney < 0)
            {
                middleMoney = thisVal;
            }
            else
            {
                Money = Money + mon;
                middleMoney = Money;
                thisVal = thisVal + mon;
                // Reaching zero only blanks the field; inputMoney, and so multipleSelect, is not
                // run in that case.
                if (thisVal == 0)
                {
                    inputField.text = "";
                }
                else
                {
                    inputField.text = thisVal.ToString();
                    // Re-enters the parse path, so the new amount passes the mainMoney and limit
                    // checks or is copied to the group, and then it is reported.
                    inputMoney();
                }
            }
        }
    }
}
