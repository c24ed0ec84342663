using UnityEngine;

public class BlockSpawn : MonoBehaviour
{
    private Transform Tr;
    float moveSpeed = 7.5f;
    // Start is called before the first frame update
    void Start()
    {
        Tr = GetComponent<Transform>();
        // Blocks remove themselves after 3 seconds whether caught or missed.
        Destroy(gameObject, 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed step, so the fall is 7.5 units per
        // second.
        Tr.Translate(new Vector3(0, -1, 0) * moveSpeed *Time.deltaTime);
    }
}
