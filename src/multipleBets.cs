/*
 * Drives a whole row or column of the cells in thousandml.allTarget, laid out ten to a row, from
 * one input field. money records the amount this control has already applied. On each edit only
 * the difference between the typed number and money is sent to every active cell in the line
 * through assignMoneyFuncOut, and empty or non-numeric text takes money back out. horiZontalRows
 * covers ten consecutive indices from Name, and verticalRows covers every tenth index from Name
 * below 100. The select and deselect handlers recolour those same cells.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class multipleBets : MonoBehaviour
{
    public thousandmainLogic thousandml;
    public TMP_InputField tmpIn;
    public int Name;
    public ThousandKeyBoardControls tc;
    /// <summary>
    /// Amount already sent to the line; used to turn the typed total into a change.
    /// </summary>
    public int money;

    public void horiZontalRows()
    {
        var isFocused = false;
        // gameObject.name must parse as an integer; it tells tc which field is active.
        tc.field = int.Parse(gameObject.name);
        tc.calKun = tc.field;
        if (tmpIn.isFocused)
        {
            isFocused = true;
        }

        int inputMoney;
        if (int.TryParse(tmpIn.text, out inputMoney))
        {
            // Both branches give typed minus money. Example: money 20 and typed 5 send -15 to each
            // cell, and money then becomes 5.
            if (money > inputMoney)
            {
                inputMoney = -(money - inputMoney);
            }
            else
            {
                inputMoney = inputMoney - money;
            }

            // Name is the first index of the row, so allTarget needs at least Name + 10 entries.
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(inputMoney, isFocused);
                }
            }

            // money advances by the full change even when a cell rejects it and reverts.
            money = money + inputMoney;
        }
        else
        {
            // Empty or unparseable text removes what this control added. Example: money 20 sends
            // -20 to each cell and resets to 0.
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(-money,isFocused);
                }
            }

            money = 0;
        }
    }

    public void verticalRows()
    {
        var isFocused = false;
        tc.field = int.Parse(gameObject.name);
        tc.calKun = tc.field;
        if (tmpIn.isFocused)
        {
            isFocused = true;
        }
        int inputMoney;
        if (int.TryParse(tmpIn.text, out inputMoney))
        {
            if (money > inputMoney)
            {
                inputMoney = -(money - inputMoney);
            }
            else
            {
                inputMoney = inputMoney - money;
            }

            // Only the column path sets thousandml.thousandOpti before applying the change.
            thousandml.thousandOpti = true;
            // Example: Name 3 visits 3, 13, 23 and so on up to 93.
            for (int i = Name; i < 100; i = i + 10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(inputMoney,isFocused);
                }
            }
            money = money + inputMoney;
        }
        else
        {
            for (int i = Name; i < 100; i = i + 10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {

                    thousandml.allTarget[i].assignMoneyFuncOut(-money,isFocused);
                }
            }
            money = 0;
        }
    }

    public void selectInputfieldHorizontal()
    {
        for (int i = Name; i < Name + 10; i++)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.yellow;
            }
        }
    }

    public void selectInputfieldVertical()
    {
        Debug.Log("select");
        for (int i = Name; i < 100; i = i + 10)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.yellow;
            }
        }
    }

    public void selectInputfieldHorizontaDeselect()
    {
        // The colour follows this control's own text, not each cell's text.
        if (tmpIn.text.Length > 0)
        {
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].inputField.image.color = Color.cyan;
                }
            }
        }
        else
        {
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].inputField.image.color = Color.white;
                }
            }
        }
    }

    public void selectInputfieldVerticalDeselect()
    {
        if (tmpIn.text.Length > 0)
        {
            for (int i = Name; i < 100; i = i + 10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].inputField.image.color = Color.cyan;
                }
            }
        }
        else
        {
            for (int i = Name; i < 100; i = i + 10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].inputField.image.color = Color.white;
                }
            }
        }
    }
}
