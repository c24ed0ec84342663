using UnityEngine;

public class MenuRestartMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resumes the persistent menu music; the isPlaying check stops a restart.
        GameObject.FindGameObjectWithTag("Music").GetComponent<MainMenuMusic>().PlayMusic();
    }

}
