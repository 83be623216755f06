/*
 * Heals a movementsc player in the trigger by one point, then waits healtime seconds before
 * healing again.
 */
using UnityEngine;

public class healingsc : MonoBehaviour
{
    bool ishealing;
    public float healtime = 2f;
    float healcool;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ishealing)
        {
            healcool -= Time.deltaTime;
            if (healcool < 0)
            {
                ishealing = false;
            }
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null && player.currenthealth < player.maxhealth)
        {
            // This cooldown is shared by every player touching the object, and the heal can be
            // lost to the player's invincibility window while still starting the cooldown.
            if (ishealing)
                return;
            ishealing = true;
            healcool = healtime;
            player.changehealth(+1);

        }
    }
}
