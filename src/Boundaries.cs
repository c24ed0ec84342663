/*
 * Clamps this sprite's position each frame to the camera's visible world area, inset by half its
 * size so the whole sprite stays on screen.
 */
using UnityEngine;

public class Boundaries : MonoBehaviour
{ 
    public Camera MainCamera;
    private Vector2 screenBounds;
    float objectWidth;
    float objectHeight;

    // Use this for initialization
    void Start()
    {
        // This is the top-right screen corner in world units, and the clamp mirrors it as the
        // lower-left, so the view is taken to be centred on the origin.
        screenBounds = MainCamera.ScreenToWorldPoint(
            new Vector3(Screen.width, Screen.height, MainCamera.transform.position.z));
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x; // player width * 0.5          
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y; // player height * 0.5              
    }

    void LateUpdate()
    {
        Vector3 viewPos = transform.position;
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y * -1 + objectHeight, screenBounds.y - objectHeight);
        transform.position = viewPos;
    }
}
