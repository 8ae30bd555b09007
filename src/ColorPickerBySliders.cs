/*
 * Rebuilds color every frame from the three slider values, with alpha left at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour
{
    public Color color;
    public Slider redSlider, greenSlider, blueSlider;

  public void Update()
  {
    color = new Color (redSlider.value, greenSlider.value, blueSlider.value);
  }
}
