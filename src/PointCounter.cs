using UnityEngine;
using TMPro;

/// <summary>
/// Shows the starting score on the text this script sits on; it never changes after Start.
/// </summary>
public class PointCounter : MonoBehaviour
{   

    TextMeshProUGUI theText;

    public int num = 0;

    // Start is called before the first frame update
    void Start()
    {
        theText = GetComponent<TextMeshProUGUI>();
        theText.text = "Point: " + num.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
