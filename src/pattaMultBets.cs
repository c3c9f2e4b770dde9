/*
 * Splits a three-character entry into five derived bet fields and locks them, or clears and
 * unlocks them when the entry is shorter. A complete entry also moves focus to the next field,
 * using the GameObject's integer name as its index in shared state on thousandml. Selecting tints
 * all five derived fields yellow, and deselecting tints them white.
 */
using UnityEngine;
using TMPro;

public class pattaMultBets : MonoBehaviour
{

    public thousandmainLogic thousandml;

    public TMP_InputField tmpIn;
    public TMP_InputField straight;
    public TMP_InputField box;
    public TMP_InputField fp;
    public TMP_InputField bp;
    public TMP_InputField sp;

    public int Name;

    public void setInput()
    {
        // Entries longer than three characters match neither branch, so the derived fields stay
        // unchanged.
        if (tmpIn.text.Length == 3)
        {
            string temp;
            temp = tmpIn.text;

            straight.text = temp;
            box.text = temp;
            // Example: the entry "123" gives fp "12", bp "23" and sp "13", where sp is the first
            // digit followed by the last.
            fp.text = temp.Substring(0, 2);
            bp.text = temp.Substring(1, 2);
            sp.text = temp[0].ToString() + temp[temp.Length - 1].ToString();

            // Locking the derived fields keeps them tied to the main entry until it drops below
            // three characters, which unlocks them again.
            straight.interactable = false;
            box.interactable = false;
            fp.interactable = false;
            bp.interactable = false;
            sp.interactable = false;
            // int.Parse throws if the GameObject name is not an integer.
            thousandml.kpatta.calKun = int.Parse(gameObject.name) + 1;
            thousandml.kpatta.field = thousandml.kpatta.calKun;
            thousandml.kpatta.tmp[thousandml.kpatta.field].ActivateInputField();

            Debug.Log(thousandml.kpatta.tmp[thousandml.kpatta.field].isActiveAndEnabled);
        }
        else
        if (tmpIn.text.Length < 3)
        {
            straight.text = "";
            box.text = "";
            fp.text = "";
            bp.text = "";
            sp.text = "";

            straight.interactable = true;
            box.interactable = true;
            fp.interactable = true;
            bp.interactable = true;
            sp.interactable = true;

        }
    }

    public void selectInputfieldVertical()
    {
        thousandml.kpatta.mainPanel = true;
        thousandml.kpatta.calKun = int.Parse(gameObject.name);
        thousandml.kpatta.field = thousandml.kpatta.calKun;
        straight.image.color = Color.yellow;
        box.image.color = Color.yellow;
        fp.image.color = Color.yellow;
        bp.image.color = Color.yellow;
        sp.image.color = Color.yellow;
    }
    public void selectInputfieldVerticalDeselect()
    {
        straight.image.color = Color.white;
        box.image.color = Color.white;
        fp.image.color = Color.white;
        bp.image.color = Color.white;
        sp.image.color = Color.white;
    }
}
