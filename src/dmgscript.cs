using UnityEngine;

public class dmgscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Damages on every step of contact; repeated hits are throttled only by the player's
    /// invincibility time.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null)
        {
            if (player.currenthealth > 0)
            {
                player.changehealth(-1);
            }
        }
    }
}
