/*
 * Spawns falling blocks at random x positions near the top in a looping coroutine. Blocks come
 * faster as the referenced music track plays on, with steps at 26, 40 and 65 seconds of playback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DroppingBlocks : MonoBehaviour
{

    public GameObject ObjectToSpawn;
    public GameObject gameMusic;

    bool continueSpawn = true;
    // Start is called before the first frame update
    void Start()
    {
       StartCoroutine(Spawning());
    }

    IEnumerator Spawning()
    {
        while (continueSpawn == true)
        {
            float randX = Random.Range(-8.0f, 8.0f);
            // Both bounds are 5.5, so every block starts at y 5.5.
            float randY = Random.Range(5.5f, 5.5f);

           Instantiate(ObjectToSpawn, new Vector3(randX, randY, 0.0f), Quaternion.identity);

            // The checks run from the latest threshold down. At 50 s of playback the 40 s branch
            // wins, so a block comes every 1 second.
            if (gameMusic.GetComponent<AudioSource>().time >= 65)
            {
                Debug.Log("Storm!");
                // Realtime waits are not slowed by Time.timeScale.
                yield return new WaitForSecondsRealtime(0.7f);
            }
            else if (gameMusic.GetComponent<AudioSource>().time >= 40)
            {
                Debug.Log("Ready up!");
                yield return new WaitForSecondsRealtime(1f);
            }
            else if (gameMusic.GetComponent<AudioSource>().time >= 26)
            {
                Debug.Log("Rising");
                yield return new WaitForSecondsRealtime(1.2f);
            }
            else
            {
                Debug.Log(gameMusic.GetComponent<AudioSource>().time);
                yield return new WaitForSecondsRealtime(1.5f);
            }
        }
    }
}
