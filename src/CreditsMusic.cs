using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class CreditsMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

}
