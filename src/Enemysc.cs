/*
 * Moves an enemy back and forth along one axis and takes health from a movementsc player standing
 * in its trigger. Update counts down changetime and flips direction, which both the animator and
 * FixedUpdate read.
 */
using UnityEngine;

public class Enemysc : MonoBehaviour
{
    Rigidbody2D rigid;
    public bool vertical;
    public int speed = 3;
    int direction = 1;

    float timer;
    public float changetime = 2f;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        vertical = false;
        animator = GetComponent<Animator>();
        timer = changetime;

    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // Negating keeps direction at 1 or -1, so with changetime 2 the enemy walks two
            // seconds each way.
            direction = -direction;
            timer = changetime;
        }
       
        if (direction == 1|| direction == -1)
        {
            animator.SetFloat("movex",  direction);
            
        }
        
    }
    void FixedUpdate()
    {
        Vector2 position = rigid.position;
    
        if(vertical)
        {
            // In FixedUpdate, Time.deltaTime returns the fixed step.
            position.y = position.y + speed * Time.deltaTime * direction;
        }
        else
        {
         position.x = position.x + speed * Time.deltaTime * direction;   
        }
        rigid.MovePosition(position);
    }
    void OnTriggerStay2D(Collider2D collision)
    {
       
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null)
        {
            if (player.currenthealth > 0)
            {
                // Repeated contact costs one point per invincibility window, since changehealth
                // ignores calls until it ends.
                player.changehealth(-1);
            }
        }
    }
}
