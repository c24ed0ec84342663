using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SceneChanger(string sceneName)
    {
        // The scene must be listed in the build settings to load by name.
        SceneManager.LoadScene(sceneName);
    }
}
