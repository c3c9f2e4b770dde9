/*
 * Routes keyboard input to a grid of 120 TMP input fields and to thousandml: arrow keys move
 * focus, function keys trigger actions, and typed characters collect in apimain.scannedDataBuffer.
 * Update does nothing until apimain.timer passes 11 and calls arrowKeys each frame. On Return the
 * buffered text goes into apimain.scanNum, and a one-second Invoke empties the buffer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using System.Text;
using System.Linq;

public class ThousandKeyBoardControls : MonoBehaviour
{
    public thousandmainLogic thousandml;
    /// <summary>
    /// Indexed by field, which wraps within 0 to 119, so at least 120 entries are needed.
    /// </summary>
    public TMP_InputField[] inp;
    /// <summary>
    /// Index of the focused field. It persists between frames, so every move starts from the last
    /// one.
    /// </summary>
    public int field;
    /// <summary>
    /// Trial index for diagonal moves. It is reset to field after each move, so it never differs
    /// from field between frames.
    /// </summary>
    public int calKun;
    /// <summary>
    /// Keeps more than one clearbuffer call from being pending at a time.
    /// </summary>
    private bool isClearingBuffer = false;


    public void Update()
    {
        if (thousandml.apimain.timer > 11f)
        {
            arrowKeys();

            // Function keys are ignored while touchDisable is active, but arrow keys and scanning
            // are not.
            if (Input.GetKeyDown(KeyCode.F6) && !thousandml.touchDisable.activeInHierarchy)
            {
                thousandml.apimain.showList();
            }
            if (Input.GetKeyDown(KeyCode.F8) && !thousandml.touchDisable.activeInHierarchy)
            {
                thousandml.apimain.deleteticket();
            }
            if (Input.GetKeyDown(KeyCode.F9) && !thousandml.touchDisable.activeInHierarchy)
            {
                thousandml.printObj.reprint();
            }
            if (Input.GetKeyDown(KeyCode.F12) && !thousandml.touchDisable.activeInHierarchy)
            {
                thousandml.apimain.resultsOpen();
            }
            if (Input.GetKeyDown(KeyCode.F5) && !thousandml.touchDisable.activeInHierarchy)
            {
                thousandml.clearFunc();
            }
        }
    }

    public void arrowKeys()
    {
        // Both keys must go down in the same frame. The early return skips the single-arrow moves
        // and buffer handling for that frame.
        if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun -= 10;
            // A move that would leave the grid is dropped rather than wrapped. For example, from
            // field 5, calKun becomes -5 and focus stays on 5.
            if (calKun < 0)
            {
                calKun = field;
                return;
            }
            else
            {
                field -= 10;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun -= 12;
            if (calKun < 0)
            {
                calKun = field;
                return;
            }
            else
            {
                field -= 12;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun += 10;
            // For example, from field 115, +10 gives 125, so focus stays on 115.
            if (calKun > 119)
            {
                calKun = field;
                return;
            }
            else
            {
                field += 10;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun += 12;
            if (calKun > 119)
            {
                calKun = field;
                return;
            }
            else
            {
                field += 12;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            field++;
            if (field > 119)
            {
                field = 0;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Wraps past the bottom edge. For example, from 115, 126 % 10 gives field 6.
            field += 11;
            if (field > 119)
            {
                field %= 10;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            field--;
            if (field < 0)
            {
                field = 119;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            field -= 11;
            if (field < 0)
            {
                // Wraps past the top edge. For example, from 5, -6 + 120 gives field 114.
                field += 120;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }

        // Input.inputString holds only this frame's characters, so the buffer grows until
        // clearbuffer or the one-second timer empties it.
        thousandml.apimain.scannedDataBuffer += Input.inputString;

        // The timer starts from the first character, so text typed more than a second after that
        // is lost from the buffer.
        if (thousandml.apimain.scannedDataBuffer.Length > 0 && !isClearingBuffer)
        {
            isClearingBuffer = true;
            Invoke("clearbuffer", 1f);
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            TMP_InputField scanField = thousandml.apimain.scanNum;

            // Clears the focused field, unless it is the scan field, now and again after 0.5 s, so
            // text that reaches the field after this frame is also removed.
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                // Try to get the TMP_InputField component from the current selected GameObject
                var selectedInputField = EventSystem.current.currentSelectedGameObject.GetComponent<TMP_InputField>();
                if (selectedInputField != null && selectedInputField != scanField)
                {
                    selectedInputField.text = "";
                    StartCoroutine(clearInput(selectedInputField));
                }
            }

            string converted = thousandml.apimain.scannedDataBuffer;
            Debug.Log("Raw Scanned Data: " + converted);

            // Turns the text into bytes with Encoding.Default and reads those bytes back as UTF-8.
            byte[] bytes = Encoding.Default.GetBytes(converted);
            converted = Encoding.UTF8.GetString(bytes);

            // Records the length after re-encoding, which is the text written to scanField.
            thousandml.apimain.ticketNumLength = converted.Length;

            // Focuses the scan field before filling it, after any other field was cleared above.
            EventSystem.current.SetSelectedGameObject(thousandml.apimain.scanNum.gameObject);
            scanField.text = converted;
        }
    }
    IEnumerator clearInput(TMP_InputField selectedInputField)
    {
        // Real-time wait, so a zero Time.timeScale does not delay the second clear.
        yield return new WaitForSecondsRealtime(0.5f);
        selectedInputField.text = "";
    }

    /// <summary>
    /// Called by name through Invoke. Resetting isClearingBuffer lets the next keystroke schedule a
    /// new clear.
    /// </summary>
    public void clearbuffer()
    {
        Debug.Log("saduyasdgiuasdghaijdhasb");
        thousandml.apimain.scannedDataBuffer = "";
        isClearingBuffer = false;
    }



}
