/*
 * Shows and sets the volume of the persistent Music-tagged audio source, displaying it as a
 * percentage.
 */
using UnityEngine;
using TMPro;

public class MusicSlider : MonoBehaviour
{
    public TextMeshProUGUI theText;
    // Start is called before the first frame update
    void Start()
    {
        theText = GameObject.Find("Music Value").GetComponent<TextMeshProUGUI>();
        theText.text = "Music Volume : " + (GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume * 100).ToString() + "%";
    }

    /// <summary>
    /// AudioSource volume spans 0 to 1, so a slider value of 0.5 shows as 50%.
    /// </summary>
    public void OnSliderChanged(float value)
    {
        GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume = value;
        theText.text = "Music Volume : " + (value * 100).ToString() + "%";
    }
}
