/*
 * Validates a from/to number range typed into two fields and turns it into a count, nums, that
 * feeds the total recalculated on apimain. The range counts only when both entries are textLimit
 * characters long, from is below to, the span is at most limit, and neither end matches one of ten
 * apimain fields starting at index checkSame. Selecting records this GameObject's integer name as
 * the current field index and tints one of the two fields.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class pattaRange : MonoBehaviour
{

    public apiMain apimain;
    public int from, checkSame;
    public TMP_InputField fromField, toField;
    public int limit, textLimit, nums;
    public string pattaName;
    public string pattaPr;

    public void fromFieldCheck()
    {
        // The literal "999" is rejected as a start value in the same way as a too-short entry, and
        // nums is reset to zero.
        if (fromField.text.Length < textLimit || fromField.text == "999")
        {
            fromField.text = "";
            nums = 0;
        }
    }

    public void setRange()
    {
        if (toField.text.Length == textLimit && fromField.text.Length == textLimit)
        {
            int fromNum = int.Parse(fromField.text);
            int toNum = int.Parse(toField.text);
            // Equal or reversed ends clear only the to entry.
            if (fromNum < toNum)
            {
                Debug.Log(fromField.text.Length);
                Debug.Log(toField.text.Length);
                // Example: with limit 100, from 100 and to 250 give a span of 150, so the to entry
                // is cleared and nums becomes zero.
                if (toNum - fromNum > limit)
                {
                    Debug.Log(fromField.text.Length);
                    Debug.Log(toField.text.Length);
                    toField.text = "";
                    nums = 0;
                }
                else
                {
                    // If a field matches either end, both entries are cleared and the loop stops.
                    // Each field that does not match sets nums to the inclusive count and
                    // recalculates the total. For example, 100 to 109 gives 10.
                    for (int i = checkSame; i < checkSame + 10; i++)
                    {
                        if (apimain.fields[i].inputfield.text == fromField.text
                            || apimain.fields[i].inputfield.text == toField.text)
                        {
                            Debug.Log(fromField.text.Length);
                            Debug.Log(toField.text.Length);
                            toField.text = "";
                            fromField.text = "";
                            break;
                        }
                        else
                        {
                            Debug.Log(fromField.text.Length);
                            Debug.Log(toField.text.Length);
                            nums = (toNum - fromNum) + 1;
                            apimain.calculateTotal();
                        }
                    }
                }
            }
            else
            {
                toField.text = "";
            }
        }
        else
        {
            // An incomplete pair adds nothing to the total.
            nums = 0;
            apimain.calculateTotal();
        }
    }

    public void setRangeafter()
    {
        // If either end is incomplete, the to entry is cleared and nums is reset, but the total is
        // not recalculated here.
        if (toField.text.Length != textLimit || fromField.text.Length != textLimit)
        {
            toField.text = "";
            nums = 0;
        }
    }

    public void selectInputfieldVertical()
    {
        // from picks which field to highlight: 0 means the to field, and any other value means the
        // from field. Both branches set mainPanel to false.
        if (from == 0)
        {
            apimain.TmainLogic.kpatta.mainPanel = false;
            toField.image.color = Color.yellow;
            apimain.TmainLogic.kpatta.calKun = int.Parse(gameObject.name);
            apimain.TmainLogic.kpatta.field = apimain.TmainLogic.kpatta.calKun;
            
        }
        else
        {
            apimain.TmainLogic.kpatta.mainPanel = false;
            apimain.TmainLogic.kpatta.calKun = int.Parse(gameObject.name);
            apimain.TmainLogic.kpatta.field = apimain.TmainLogic.kpatta.calKun;
            fromField.image.color = Color.yellow;
        }
    }
    public void selectInputfieldVerticalDeselect()
    {
        if (from == 0)
        {
            toField.image.color = Color.white;
        }
        else
        {
            fromField.image.color = Color.white;
        }
    }
}
