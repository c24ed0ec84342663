/*
 * Grows a bar's x scale by 0.1 every 0.05 real seconds until it reaches 12, then loads the
 * MainMenu scene once progress passes 11.9. From a scale of 0 this takes about 6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadingBar : MonoBehaviour
{
    public GameObject theBar;
    private AudioSource theAudioSource;
    private Transform theTransform;

    float loadingProgress = 0;

    // Start is called before the first frame update
    void Start()
    {
        theTransform = theBar.GetComponent<Transform>();
        // Progress starts from the bar's scale as set in the editor, so a wider starting bar
        // shortens the wait.
        loadingProgress = theTransform.localScale.x;
        StartCoroutine(loadingBar());
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingProgress >= 11.9f)
        {
            SceneManager.LoadScene("MainMenu");
        }

    }

    IEnumerator loadingBar()
    {
        while (loadingProgress < 12)
        {
            loadingProgress += 0.1f;
            theTransform.localScale = new Vector3(loadingProgress, 1, 1);
            yield return new WaitForSecondsRealtime(0.05f);
        }
    }
}
