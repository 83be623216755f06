/*
 * Moves the player from an Input System action, feeds the movement to the animator and holds
 * health. Enemy, hazard and pickup scripts call changehealth, which opens an invincibility window
 * that Update counts down and sends the new fraction to UIsc.Instance.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class movementsc : MonoBehaviour
{
    public InputAction Movaction;
    public float speed = 5f;

    Rigidbody2D rb;
    private Animator animator;
    
    public int currenthealth;
    public int maxhealth = 100;

    public float timeinvincible = 2f;
    bool isinvincible;
    float dmgcool;
    // Start is called before the first frame update
    void Start()
    {
        currenthealth = maxhealth;
        Movaction.Enable();
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 move = Movaction.ReadValue<Vector2>();
        // Writes the Rigidbody2D position directly, at 6 units per second for full input.
        rb.position = rb.position + 6f * move * Time.deltaTime;
        if(move.y >= 0.5f || move.y <= 0.5f){
        animator.SetFloat("move Y", move.y);
        }
        if(move.x >= 0.5f || move.x <= 0.5f){
        animator.SetFloat("move X", move.x);
        }
        if (isinvincible)
        {
            dmgcool -= Time.deltaTime;
            if (dmgcool < 0)
            {
                isinvincible = false;
            }
        }
    }
    public void changehealth(int amount)
    {
        if(isinvincible)
        return;

        isinvincible = true;
        dmgcool = timeinvincible;
        // At 99 of 100, +5 clamps to 100; at 0, -1 stays 0.
        currenthealth = Mathf.Clamp(currenthealth + amount, 0, maxhealth);
        // The float cast keeps the fraction from truncating: 50 of 100 gives 0.5.
        UIsc.Instance.SetHealthValue(currenthealth / (float)maxhealth);
        Debug.Log(currenthealth + "/" + maxhealth);
    }
}
