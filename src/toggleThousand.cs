/*
 * Keeps a per-toggle flag array on thousandml in step with this toggle, whose GameObject name is
 * its index. Both handlers do nothing while thousandml.toggleYes is true. Turning a toggle on
 * first clears the flags of every toggle in its group that is off, then sets this toggle's flag
 * and calls the group's change handler. Turning it off clears its own flag and asks thousandml to
 * clear that single entry. The first handler works on the series group, the second on the sets
 * group.
 */
using UnityEngine;
using UnityEngine.UI;

public class toggleThousand : MonoBehaviour
{
    public Toggle toggle;

    public Button Parent;

    public thousandmainLogic thousandml;


    public void toggleEnabled()
    {
        if(!thousandml.toggleYes)
        {
            if (toggle.isOn)
            {
                // series must have at least as many entries as seriesBool, or the indexing throws.
                for (int L = 0; L < thousandml.seriesBool.Length; L++)
                {
                    if (!thousandml.series[L].isOn)
                    {
                        thousandml.seriesBool[L] = false;
                    }
                }
                // int.Parse throws if the GameObject name is not an integer.
                thousandml.seriesBool[int.Parse(gameObject.name)] = true;
                thousandml.seriesChanges();
            }
            else
            {
                thousandml.seriesBool[int.Parse(gameObject.name)] = false;
                // The index is passed on as the raw name string rather than the parsed number.
                thousandml.seriesIndiClear(gameObject.name);
            }
        }
        
    }

    public void toggleEnabledTwo()
    {
        if(!thousandml.toggleYes)
        {
            if (toggle.isOn)
            {

                // setsBool and sets are walked in step, so sets must be at least as long as
                // setsBool.
                for (int L = 0; L < thousandml.setsBool.Length; L++)
                {
                    if (!thousandml.sets[L].isOn)
                    {
                        thousandml.setsBool[L] = false;
                    }
                }
                thousandml.setsBool[int.Parse(gameObject.name)] = true;
                thousandml.setsChanges();

            }

            else
            {
                thousandml.setsBool[int.Parse(gameObject.name)] = false;
                thousandml.setsIndiClear(gameObject.name);

                Debug.Log("fascfsdfsf");
            }
        }
        
    }
}
