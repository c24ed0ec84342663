using UnityEngine;
using TMPro;

public class HighScore : MonoBehaviour
{
    public TextMeshProUGUI theHighScoreText;
    public MainCharacterScript thePoint;

    private string HighestScore;

    // Start is called before the first frame update
    void Start()
    {
        theHighScoreText = GameObject.Find("The Highscore").GetComponent<TextMeshProUGUI>();
        // Overwritten just below by the saved best score.
        theHighScoreText.text = "Highscore: " + thePoint.num.ToString();

        theHighScoreText.text = "Highscore: " + PlayerPrefs.GetInt("HighScore", 0).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Saves as soon as the live score passes the stored best, so the record survives quitting
        // mid-run.
        if (thePoint.num > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", thePoint.num);
        }

    }
}
