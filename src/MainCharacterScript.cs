/*
 * Moves the player sprite from axis input and runs a timed dash on Space. On each trigger contact
 * it recolours the sprite at random and adds a point shown on screen, and HighScore reads num to
 * store the best score.
 */
using UnityEngine;
using TMPro;

public class MainCharacterScript : MonoBehaviour
{   // ============= Movement Control =============
    private float moveSpeed = 10f;
    private Transform Tr;

    // ============= Dash =============
    bool isBoosting = false;
    /// <summary>
    /// boostLock keeps a held Space from starting the dash again until the cooldown ends and clears
    /// it.
    /// </summary>
    bool boostLock = false;
    float boostTime = 0;
    float boostCooldown = 0;
    bool canBoost = true;

    // ============= RGB =============
    private SpriteRenderer Sr;

    Color blueColor = Color.blue;
    Color redColor = Color.red;
    Color whiteColor = Color.white;
    Color greenColor = Color.green;
    Color blackColor = Color.black;
    public int randNum = 0;

    // ============= GUI =============

    public TextMeshProUGUI theText;
    public int num = 0;

    // Start is called before the first frame update
    void Start()
    {
        Tr = GetComponent<Transform>();
        Sr = GetComponent<SpriteRenderer>();
        theText = GameObject.Find("Text (TMP)").GetComponent<TextMeshProUGUI>();
        theText.text = "Point: " + num.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // A dash lasts 0.5 s at speed 25 and is followed by a 3 s cooldown, so another dash can
        // start 3.5 s after the first press.
        if (Input.GetKey(KeyCode.Space) && canBoost == true && boostLock == false)
        {
            isBoosting = true;
            moveSpeed = 25f;
            boostLock = true;
        }

        if (isBoosting == true)
        {
            boostTime += Time.deltaTime;

            if (boostTime >= 0.5f)
            {
                moveSpeed = 10f;
                boostTime = 0;
                isBoosting = false;
                canBoost = false;
            }
        }

        // The cooldown starts only once the dash ends, because canBoost becomes false only at that
        // point.
        if (canBoost == false)
        {
            boostCooldown += Time.deltaTime;

            if (boostCooldown >= 3f)
            {
                boostCooldown = 0;
                canBoost = true;
                boostLock = false;
            }
        }
    }

    void FixedUpdate()
    {
        float vertical = Input.GetAxis("Vertical");
        float horizontal = Input.GetAxis("Horizontal");
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so moveSpeed stays in units
        // per second.
        Tr.Translate(new Vector3(horizontal, vertical, 0) * moveSpeed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The integer overload excludes the top value, giving 0 to 5. A result of 0 falls to the
        // else branch and turns the sprite gray.
        randNum = Random.Range(0, 6);
        if (randNum == 1)
        {
            Sr.color = blueColor;
        }
        else if (randNum == 2)
        {
            Sr.color = redColor;
        }
        else if (randNum == 3)
        {
            Sr.color = whiteColor;
        }
        else if (randNum == 4)
        {
            Sr.color = greenColor;
        }
        else if (randNum == 5)
        {
            Sr.color = Color.magenta;
        }
        else
        {
            Sr.color = Color.gray;
        }

        num += 1;
        theText.text = "Point: " + num.ToString();
        // The block scores once; its object stays until its own 3-second timer.
        Destroy(other.GetComponentInParent<SpriteRenderer>());
        Destroy(other);

    }
}
