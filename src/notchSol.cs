/*
 * Fits the attached RectTransform to the device's safe screen area by turning Screen.safeArea from
 * pixels into normalized anchors. Awake caches the RectTransform and applies the area once, and
 * Update checks it every frame, reapplying only when it differs from the last applied rect.
 */
using UnityEngine;

public class notchSol : MonoBehaviour
{

    private RectTransform Panel;
    private Rect LastSafeArea = new Rect(0, 0, 0, 0);

    void Awake()
    {
        Panel = GetComponent<RectTransform>();
        Refresh();
    }

    void Update()
    {
        Refresh();
    }

    void Refresh()
    {
        Rect safeArea = GetSafeArea();

        if (safeArea != LastSafeArea)
            ApplySafeArea(safeArea);
    }

    Rect GetSafeArea()
    {
        return Screen.safeArea;
    }

    void ApplySafeArea(Rect r)
    {
        LastSafeArea = r;

        Vector2 anchorMin = r.position;
        Vector2 anchorMax = r.position + r.size;
        // Example: a safe area at (0,50) of size 1080x2300 on a 1080x2400 screen gives anchorMin
        // (0, 0.0208) and anchorMax (1, 0.979).
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;
        Panel.anchorMin = anchorMin;
        Panel.anchorMax = anchorMax;
    }
}
