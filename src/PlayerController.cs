/*
 * Moves the player by tap: a mouse-button press during Playing starts a coroutine that sets an
 * upward velocity of jumpForce on the next physics step. In FixedUpdate, any state other than
 * Playing stops and freezes the body and hides the camera's children. Playing frees Y movement
 * only, pins X to 0, and shows those children. Entering a CoinPoint trigger starts pulling its
 * first child toward the player, and touching that Coin scores a point and requests a new
 * obstacle. Colliding with a "Spawn"-tagged object ends the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    public static PlayerController Instance;
    public GameObject HoldCollider;
    public GameObject Camera;

    Rigidbody rigid;

    GameObject Coin;
    GameObject CoinPoint;
    bool Iscoin;
    internal static Vector3 PlayerStartPos;
    internal static Vector3 CurrentPlayerPos;

    public float jumpForce = 13f;
    
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Recorded once here, and Home and Restart move the player back to this position.
        PlayerStartPos = transform.position;
        rigid = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (GameManager.Instance.GameState == GameState.Playing && Input.GetMouseButtonDown(0))
        {
            Flap();
        }
    }

    private void FixedUpdate()
    {
        if (GameManager.Instance.GameState == GameState.Playing)
        {
            foreach (Transform child in Camera.transform)
            {
                child.gameObject.SetActive(true);
            }

            // Inverting FreezePositionY sets every other constraint flag, so X and Z position and
            // all rotation stay frozen.
            rigid.constraints = ~RigidbodyConstraints.FreezePositionY;
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }
        else
        {
            rigid.velocity = new Vector3(0, 0, 0);
            rigid.constraints = RigidbodyConstraints.FreezeAll;

            foreach (Transform child in Camera.transform)
            {
                child.gameObject.SetActive(false);
            }
        }
        if (Iscoin && Coin!=null)
        {
            // Time.deltaTime inside FixedUpdate is the fixed step, so with a 0.02 s step the coin
            // moves 0.2 units per step.
            Coin.transform.position = Vector3.MoveTowards(Coin.transform.position, transform.position, 10 * Time.deltaTime);
        }
       
    }
    private void Flap()
    {
        StartCoroutine(AddVelocityForPlayer());
        AlneZo.SoundManager.Instance.PlayClockSound(AlneZo.SoundManager.Instance.PlayerTap);
    }
    IEnumerator AddVelocityForPlayer()
    {
        yield return new WaitForFixedUpdate();
        // Velocity is set, not added, so every tap gives the same upward speed however fast the
        // player was falling.
        rigid.velocity = new Vector3(0, jumpForce, 0);
        CurrentPlayerPos = this.transform.position;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CoinPoint")
        {
            Iscoin = true;
            CoinPoint = other.gameObject;
            Coin = other.gameObject.transform.GetChild(0).gameObject;
            // The hold collider is disabled here and not re-enabled in this class.
            HoldCollider.GetComponent<BoxCollider>().enabled = false;
            AlneZo.SoundManager.Instance.PlayClockSound(AlneZo.SoundManager.Instance.Coin);
        }
        if (other.gameObject.tag=="Coin")
        {
            Iscoin = false;
            // Destroying the stored CoinPoint also removes its child coin.
            Destroy(CoinPoint);
            AlneZo.ScoreManager.Instance.AddScore(1);
            ObstacleManager.Instance.CreateNewObstacle();
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Spawn")
        {
            AlneZo.SoundManager.Instance.PlayClockSound(AlneZo.SoundManager.Instance.PlayerGameover);
            GameManager.Instance.GameOver();
            ObstacleManager.Instance.ClearObstacles();
        }
    }
}
