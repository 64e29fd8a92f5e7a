/*
 * Tells the player's movement script when the feet rest on this platform, and stops fast sideways
 * movement when a side touches it. Once the feet leave, the platform switches itself off.
 */
using UnityEngine;

public class Platforms : MonoBehaviour
{
    float last_Collision;
    float time_Check_Jump = 0.05f;

    void Start()
    {
        ResetLastCollisionTime();
    }

    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // The timer starts just above the threshold, so the first touch lands at once. After that,
        // Landed is sent again only after every further 0.05 seconds of contact.
        last_Collision += Time.deltaTime;

            if (last_Collision > time_Check_Jump)
            {
                if (collision.gameObject.tag == "Player_Feet")
                {
                    collision.gameObject.GetComponentInParent<Deplacement_Perso>().Landed();
                    last_Collision = 0;
                }
            }


        if (collision.gameObject.tag == "Player_Side")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Hit_Wall();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player_Feet")
        {
            ResetLastCollisionTime();
            gameObject.SetActive(false);
        }
    }

    void ResetLastCollisionTime()
    {
        last_Collision = time_Check_Jump + 0.01f; // The + 0.01 is to make sure it isnt equal to time_Check_Jump
    }
}
