/*
 * Lets PageUp and PageDown step through the buttons in sets by pressing them from code. Each key
 * press moves index j by one, clicks sets[j] and gives UI selection back to the object that was
 * selected before.
 */
using UnityEngine;
using UnityEngine.UI;

public class hockeyPageUpDown : MonoBehaviour
{
    public Button[] sets;
    private GameObject previousSelected;
    private Button previousButton;
    /// <summary>
    /// Current position in sets, kept between 0 and 9, so sets needs at least ten buttons.
    /// </summary>
    public int j;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.PageUp)==true)
        {
            j--;
            if (j < 0)
            {
                j = 0;
            }
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
            {
                previousSelected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            }

            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            // Selecting a button does not fire its onClick, so the handlers are invoked directly.
            sets[j].onClick.Invoke();
            if (previousSelected != null)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(previousSelected);
            }
            previousButton = sets[j];
        }

        if (Input.GetKeyDown(KeyCode.PageDown) == true)
        {
            j++;
            // Example: at 9, PageDown keeps j at 9 and clicks sets[9] again.
            if (j > 9)
            {
                j = 9;
            }
            // Both keys record the current selection before the click and go back to it after.
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject!= null)
            {
                previousSelected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            }
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            sets[j].onClick.Invoke();

            if (previousSelected != null)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(previousSelected);
            }
           
            // previousSelected changes only when something is selected, so with nothing selected
            // an object from an earlier press is restored.
            previousButton = sets[j];
        }

        
    }
}
