/*
 * Moves the player's Rigidbody2D from input on each frame. A signed horizontal value builds up
 * while the axis is held, decays when it is released, and is written as the x velocity. A jump
 * gives an upward push, plus a boost that lasts as long as the button is held, up to a time limit.
 * Starting a jump needs is_Landed, which only Landed sets back to true, and Hit_Wall cancels fast
 * sideways movement.
 */
using UnityEngine;

public class Deplacement_Perso : MonoBehaviour
{
    public float acc_Dep_Hori;
    public float mult_Acc_Dep_Hori = 2800f;
    public float max_Acc_Dep_Hori = 1400f;
    public float decrease_Mult_Acc_Dep_Hori = 3f;
    public float jump_Acc = 1600f;
    public float jump_Acc_Init = 200f;

    public float temp;
    public float extra_Jump_Time = 0.2f;
    bool is_Landed = true;
    bool jump_Used = false;
    float time_Jump_Holded = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        horizontalMovement();
        Jump();
    }

    void horizontalMovement()
    {
        float hori_Input = Input.GetAxis("Horizontal");

        if (hori_Input > 0.01f || hori_Input < -0.01f)
        {
            acc_Dep_Hori += hori_Input * mult_Acc_Dep_Hori * Time.deltaTime;
            if (acc_Dep_Hori > max_Acc_Dep_Hori)
                acc_Dep_Hori = max_Acc_Dep_Hori;
            else if (acc_Dep_Hori < -max_Acc_Dep_Hori)
                acc_Dep_Hori = -max_Acc_Dep_Hori;

        }

        // This runs when moving right while the axis is not pushing right. The value then drops at
        // three times the build-up rate, 8400 per second, so from 1400 it stops in about 10 frames
        // at 60 fps. The snap to 0 keeps a last step, for example from 50 to -90, from reversing
        // the direction.
        if (acc_Dep_Hori > 0.1f && hori_Input < 0.01f)
        {
            acc_Dep_Hori -= mult_Acc_Dep_Hori * Time.deltaTime * decrease_Mult_Acc_Dep_Hori;

            if (acc_Dep_Hori <= 0.1f)
            {
                acc_Dep_Hori = 0;
            }
        }

        else if (acc_Dep_Hori < -0.1f && hori_Input > -0.01f)
        {
            acc_Dep_Hori += mult_Acc_Dep_Hori * Time.deltaTime * decrease_Mult_Acc_Dep_Hori;

            if (acc_Dep_Hori >= -0.1f)
            {
                acc_Dep_Hori = 0;
            }
        }

        else if (hori_Input > 0.1f && hori_Input < -0.1f)
        {
            float sign = acc_Dep_Hori > 0 ? 1.0f : -1.0f;
            acc_Dep_Hori += sign * mult_Acc_Dep_Hori * Time.deltaTime * decrease_Mult_Acc_Dep_Hori;
        }

        // The nonzero velocity check lets one more write set x to 0 after the value has snapped to
        // 0, so the body stops instead of drifting.
        if (acc_Dep_Hori > 0.1f || acc_Dep_Hori < -0.1f || GetComponent<Rigidbody2D>().velocity.x != 0) {
            // Only x is overwritten, as tuned at 60 fps; y is left to physics so gravity and
            // jump forces still apply.
            GetComponent<Rigidbody2D>().velocity = new Vector2(acc_Dep_Hori / 60f, GetComponent<Rigidbody2D>().velocity.y);
        }
    }

    void Jump()
    {
        temp = GetComponent<Rigidbody2D>().velocity.y;
        // A fall faster than -2 blocks the jump. y is zeroed first so that existing vertical speed
        // does not weaken the initial force.
        if (Input.GetAxis("Jump") > 0.1f && is_Landed == true && GetComponent<Rigidbody2D>().velocity.y > -2)
        {
            is_Landed = false;
            jump_Used = true;
            time_Jump_Holded = 0;
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jump_Acc_Init));
            return;
        }

        else if (Input.GetAxis("Jump") > 0.1f && jump_Used == true)
        {
            // While the button is held after a jump, extra force is added each frame for at most
            // extra_Jump_Time seconds. Releasing the button early ends the boost.
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jump_Acc * Time.deltaTime));
            time_Jump_Holded += Time.deltaTime;
            if (time_Jump_Holded >= extra_Jump_Time)
            {
                jump_Used = false;
                time_Jump_Holded = 0;
                return;
            }
        }

        else if (Input.GetAxis("Jump") < 0.1f && jump_Used == true)
        {
            jump_Used = false;
        }
    }

    public void Landed()
    {
        is_Landed = true;
    }

    void It_Jump()
    {
        is_Landed = false;
    }

    public void Hit_Wall()
    {
        if (acc_Dep_Hori > 50 || acc_Dep_Hori < -50)
        {
            acc_Dep_Hori = 0;
        }
    }
}
