/*
 * Fills a radial image and keeps it on screen above a world object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadialProgress : MonoBehaviour
{
    [SerializeField] private Canvas can;
    [SerializeField] private Image img;
    [SerializeField] private RectTransform rectTransform;

    public void UpdateProgress(float progress)
    {
        // fillAmount expects a value from 0 to 1.
        img.fillAmount = progress;
    }

    public void UpdatePosition(Camera cam, GameObject obj)
    {
        var canvasRect = can.GetComponent<RectTransform>();
        // Takes the point one unit above the object, in viewport coordinates from 0 to 1.
        Vector2 viewportPosition = cam.WorldToViewportPoint(obj.transform.position + Vector3.up);
        // Maps viewport coordinates to offsets from the canvas centre: with a width of 1920 and
        // viewport x 0.75, x is 1440 - 960 = 480.
        var screenPosition = new Vector2(
            viewportPosition.x * canvasRect.sizeDelta.x - canvasRect.sizeDelta.x * 0.5f,
            viewportPosition.y * canvasRect.sizeDelta.y - canvasRect.sizeDelta.y * 0.5f);
        rectTransform.anchoredPosition = screenPosition;
    }
}
