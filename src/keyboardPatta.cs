/*
 * Moves keyboard focus between input fields with the arrow keys each frame while
 * thousandml.touchDisable is inactive. With mainPanel set, it walks tmp as a grid ten fields wide
 * with indices 0 to 59, so tmp needs 60 entries. Otherwise it walks tmpTwo as ten fields in two
 * columns. field holds the focused index and calKun is set to it after each move. A step that
 * would leave the range is undone and focus stays put.
 */
using UnityEngine;
using TMPro;

public class keyboardPatta : MonoBehaviour
{
    /// <summary>
    /// Picks which grid Update drives, tmp through arrowKeys or tmpTwo through arrowKeysTwo.
    /// </summary>
    public bool mainPanel=true;
    public TMP_InputField[] tmp, tmpTwo;
    public thousandmainLogic thousandml;
    /// <summary>
    /// field is the focused index; diagonal moves test their step on calKun first, then copy the
    /// result from field.
    /// </summary>
    public int field, calKun;
    public void Update()
    {
        if (!thousandml.touchDisable.activeInHierarchy)
        {
            if (mainPanel)
            {
                arrowKeys();
            }else
            arrowKeysTwo();
        }
    }
    public void arrowKeys()
    {

        // A diagonal needs both arrows pressed in the same frame; up with right subtracts 9, one
        // row up and one column right, so 25 becomes 16.
        if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun -= 9;
            if (calKun < 0)
            {
                // When the move goes out of range, calKun is restored and focus stays put.
                calKun+=9;
                return;
            }
            field -= 9;
            Debug.Log(field);
            calKun = field;
            tmp[field].ActivateInputField();
            return;
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun -= 11;
            if (calKun < 0)
            {
                calKun += 11;
                return;
            }
            field -= 11;
            Debug.Log(field);
            calKun = field;
            tmp[field].ActivateInputField();
            return;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun += 9;
            if (calKun > 59)
            {
                calKun-=9;
                return;
            }
            field += 9;
            Debug.Log(field);
            calKun = field;
            tmp[field].ActivateInputField();
            return;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun += 11;
            if (calKun > 59)
            {
                calKun -= 11;
                return;
            }
            field += 11;
            Debug.Log(field);
            calKun = field;
            tmp[field].ActivateInputField();
            return;
        }

        // Right steps one field and down steps one row of ten, so 25 becomes 35; a step past 59 is
        // reverted.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            field += 1;
            if (field > 59)
            {
                field -= 1;
                return;
            }
            calKun = field;
            tmp[field].ActivateInputField();
        }if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            field += 10;
            if (field > 59)
            {
                field -= 10;
                return;
            }
            calKun = field;
            tmp[field].ActivateInputField();
        }

        // Left steps back one field and up one row of ten, so 35 becomes 25; a step below 0 is
        // reverted.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            field -= 1;
            if (field < 0)
            {
                field += 1;
                return;
            }
            calKun = field;
            tmp[field].ActivateInputField();
        }if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            field -= 10;
            if (field < 0)
            {
                field += 10;
                return;
            }
            calKun = field;
            tmp[field].ActivateInputField();
        }
    }

    /// <summary>
    /// Walks tmpTwo as two columns, so down or up moves two indices within 0 to 9; for example 3
    /// down becomes 5 and 8 down is refused.
    /// </summary>
    public void arrowKeysTwo()
    {

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            field += 1;
            if (field > 9)
            {
                field -= 1;
                return;
            }
            calKun = field;
            tmpTwo[field].ActivateInputField();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            field += 2;
            if (field > 9)
            {
                field -= 2;
                return;
            }
            calKun = field;
            tmpTwo[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            field -= 1;
            if (field < 0)
            {
                field += 1;
                return;
            }
            calKun = field;
            tmpTwo[field].ActivateInputField();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            field -= 2;
            if (field < 0)
            {
                field += 2;
                return;
            }
            calKun = field;
            tmpTwo[field].ActivateInputField();
        }
    }
}
