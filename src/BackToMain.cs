using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads by name, so the scene must be in the build settings or the load fails at runtime.
    /// </summary>
    public void SceneChange(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }
}
