/*
 * Each frame copies the red, green and blue slider values into color, with alpha left at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour
{
    public Color color;

    public Slider redSlider;
    public Slider greenSlider;
    public Slider blueSlider;
  
    public void Update()
    {
        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
    }
}
