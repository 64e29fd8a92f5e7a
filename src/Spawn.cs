using UnityEngine;

public class Spawn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Stores the checkpoint's Transform itself, so the return point is read from it when
            // respawning.
            collision.gameObject.GetComponentInParent<Respawn>().Change_Respawn_Point(transform);
        }
    }
}
