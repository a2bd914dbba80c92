/*
 * Shows the stored sensitivity and writes every later slider change back to GameSettings.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensitivitySlider : MonoBehaviour
{
   [SerializeField]
   private Slider slider;

   private void Start()
   {
        // Set before the listener is added, so this first assignment is not saved back.
        slider.value = GameSettings.GetSensitivityFactor();
        slider.onValueChanged.AddListener(GameSettings.SetSensitivityFactor);
   }
}
