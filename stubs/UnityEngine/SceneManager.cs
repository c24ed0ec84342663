// A plain stand-in for the Unity engine's scene loading.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Loads at the end of the frame; a name that the host did not register changes nothing.
    public static void LoadScene(string sceneName)
    {
        if (Engine.scenes.ContainsKey(sceneName))
        {
            Engine.next = sceneName;
        }
        else
        {
            Console.WriteLine("No scene " + sceneName + " in the build settings.");
        }
    }
}
