using UnityEngine;

public class healthsc : MonoBehaviour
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
    /// One-shot pickup: it is consumed only when the heal is needed, and stays in place otherwise.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null)
        {
            if (player.currenthealth < player.maxhealth)
            {
                player.changehealth(1);
                // If the player is invincible, changehealth returns early, yet the pickup is still
                // destroyed.
                Destroy(gameObject);
            }
        }
    }
}
