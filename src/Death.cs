/*
 * When the player's tagged object enters this trigger, every child of the assigned platform object
 * is switched back on, and then the player's parent Respawn component moves it to its respawn
 * point.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    public GameObject platforms_Game_obj;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            int platform_Num = platforms_Game_obj.transform.childCount;

            for (int i = 0; i < platform_Num; i++)
            {
                platforms_Game_obj.transform.GetChild(i).gameObject.SetActive(true);
            }

            collision.gameObject.GetComponentInParent<Respawn>().Respawn_Char();
        }
    }
}
