using UnityEngine;

public class ExitScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void exitGame()
    {
        // Application.Quit does nothing in the editor, so the log confirms the call there.
        Application.Quit();
        Debug.Log("Quit!");
    }
}
