/*
 * Provides input-field callbacks for one entry in a grid of fields, where the GameObject's name is
 * its integer index. Short entries are cleared. A full entry moves focus to the next field, and
 * the total is then recalculated through apimain. Selecting the field tints it yellow and records
 * its index in shared state on thousandml. Deselecting it turns it white.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class pattaIndiField : MonoBehaviour
{

    public TMP_InputField inputfield;
    public TMP_InputField fromfield;
    public TMP_InputField tofield;
    public int limit;
    public int arraystart;
    public string objName;
    public string objname;

    public thousandmainLogic thousandml;

    public void checkInputValues()
    {
        // Any entry shorter than limit is thrown away. For example, with limit 3, typing "42"
        // clears the field.
        if (inputfield.text.Length < limit)
        {
            inputfield.text = "";
        }
    }

    public void checkForRepeat()
    {
        // Focus advances only while the user is typing in this field, and never past the field
        // named 59. int.Parse throws if the GameObject name is not an integer.
        if (inputfield.text.Length == limit && int.Parse(gameObject.name) < 59 && inputfield.isFocused)
        {
            thousandml.kpatta.calKun = int.Parse(gameObject.name) + 1;
            thousandml.kpatta.field = thousandml.kpatta.calKun;
            Debug.Log("jbhfsadhjkblfsdhjkblfdsclhsdjbk");
            inputfield.image.color = Color.yellow;
            thousandml.kpatta.tmp[thousandml.kpatta.field].ActivateInputField();
        }
        // This runs whether or not focus moved, so every edit updates the total.
        thousandml.apimain.calculateTotal();
    }

    public void selectInputfieldVertical()
    {
        thousandml.kpatta.mainPanel = true;
        thousandml.kpatta.calKun = int.Parse(gameObject.name);
        thousandml.kpatta.field = thousandml.kpatta.calKun;
        inputfield.image.color = Color.yellow;
    }
    public void selectInputfieldVerticalDeselect()
    {
        inputfield.image.color = Color.white;
    }
}
