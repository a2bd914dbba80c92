/*
 * Keeps a UI element over a world position each frame by converting that position through the
 * player camera into an offset from the canvas centre.
 */
using UnityEngine;

public class ScorePointsScript : MonoBehaviour
{
    private Vector3 targetPos;
    private RectTransform rect;
    [SerializeField] private RectTransform canvasRect;
    [SerializeField] private Camera playerCamera;

    void Start()
    {
        rect = gameObject.GetComponent<RectTransform>();
    }


    // Update is called once per frame
    void Update()
    {
        // Without a camera, the element stays where it is.
        if (playerCamera != null)
        {
            Vector2 viewportPosition = playerCamera.WorldToViewportPoint(targetPos);
            Vector2 worldObject_ScreenPosition =
                new Vector2(
                    ((viewportPosition.x * canvasRect.sizeDelta.x) - (canvasRect.sizeDelta.x * 0.5f)),
                    ((viewportPosition.y * canvasRect.sizeDelta.y) - (canvasRect.sizeDelta.y * 0.5f)));
            rect.anchoredPosition = worldObject_ScreenPosition;
        }
    }

    public void SetTargetPos(Vector3 newPos)
    {
        // Until this is called, the element follows the world origin.
        targetPos = newPos;
    }
}
