using UnityEngine;

public class GameplayMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Music carrying MainMenuMusic, or this throws.
        GameObject.FindGameObjectWithTag("Music").GetComponent<MainMenuMusic>().StopMusic();
    }

}
