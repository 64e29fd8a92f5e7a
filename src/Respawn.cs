using UnityEngine;

public class Respawn : MonoBehaviour
{
    Transform respawn_Point;

    void Start()
    {
        // Until a checkpoint is touched, the return point is where the player starts.
        respawn_Point = new GameObject("Respawn_Point").transform;
        respawn_Point.position = transform.position;
    }

    void Update()
    {
        
    }

    public void Respawn_Char()
    {
        transform.position = respawn_Point.position;
        // Clears leftover fall speed so the player does not keep moving after being placed.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }

    public void Change_Respawn_Point(Transform point)
    {
        respawn_Point = point;
    }
}
