/*
 * Builds a fixed scene and steps it one frame per text line, calling scripts by method name as the
 * engine would. The constructor creates a player with Feet and Side parts, three platforms under
 * one parent, a checkpoint and a death zone, then sends Start to each object. Frame sets the input
 * axes, delivers the listed contacts, sends Update to active objects, then applies gravity, halts
 * a fall on a platform and moves the player.
 */
using System.Globalization;
using UnityEngine;

// Plays the engine's part: builds the objects a scene would hold, runs the frames and
// delivers the contacts that physics would report, with gravity and solid platforms.
public class Level
{
    /// <summary>
    /// Creation order here sets the order of Start and Update calls, and Find returns the first
    /// object with a given name, so names must stay unique.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    public readonly GameObject player;
    readonly GameObject platforms;

    public Level()
    {
        player = Add("Player", "Player", null);
        player.transform.position = new Vector2(0, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Deplacement_Perso>();
        player.AddComponent<Respawn>();
        // The parts are parented to the player, so a lookup that walks up from a part's collider
        // reaches the player's scripts.
        Add("Feet", "Player_Feet", player).AddComponent<Collider2D>();
        Add("Side", "Player_Side", player).AddComponent<Collider2D>();

        platforms = Add("Platforms", null, null);
        for (int i = 1; i <= 3; i++)
        {
            GameObject platform = Add("Platform" + i, null, platforms);
            platform.AddComponent<Platforms>();
            platform.AddComponent<Collider2D>();
        }

        GameObject checkpoint = Add("Checkpoint", null, null);
        checkpoint.transform.position = new Vector2(8, 1);
        checkpoint.AddComponent<Spawn>();
        checkpoint.AddComponent<Collider2D>();

        GameObject death = Add("Death", null, null);
        // This is set before Start is sent, so Start can already use it.
        death.AddComponent<Death>().platforms_Game_obj = platforms;
        death.AddComponent<Collider2D>();

        foreach (GameObject obj in objects)
            obj.SendMessage("Start");
    }

    GameObject Add(string name, string tag, GameObject parent)
    {
        GameObject obj = new GameObject(name) { tag = tag };
        if (parent != null)
            obj.transform.SetParent(parent.transform);
        objects.Add(obj);
        return obj;
    }

    GameObject Find(string name)
    {
        return objects.Find(obj => obj.name == name);
    }

    // One frame from a line `H J [Kind:Object:Part ...]`; returns the state after it.
    public string Frame(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Time.deltaTime = 1f / 60;
        Input.axes["Horizontal"] = float.Parse(words[0], CultureInfo.InvariantCulture);
        Input.axes["Jump"] = float.Parse(words[1], CultureInfo.InvariantCulture);

        bool on_Platform = false;
        foreach (string word in words.Skip(2))
        {
            string[] contact = word.Split(':');
            GameObject touched = Find(contact[1]);
            // The check runs per contact, so a platform hidden by an earlier contact in the same
            // line is skipped: it gets no message and does not hold the player.
            if (!touched.activeSelf)
                continue;
            on_Platform |= contact[0] != "Exit" && contact[2] == "Feet" && touched.GetComponent<Platforms>() != null;
            // For example, Stay:Platform1:Feet calls OnTriggerStay2D on Platform1 with the
            // collider of the Feet object.
            touched.SendMessage("OnTrigger" + contact[0] + "2D", Find(contact[2]).GetComponent<Collider2D>());
        }

        foreach (GameObject obj in objects.Where(obj => obj.activeSelf))
            obj.SendMessage("Update");

        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Gravity is added after the scripts' Update. From rest, one frame gives 0 - 9.81/60 =
        // -0.1635, printed as -0.16.
        body.velocity += new Vector2(0, -9.81f * Time.deltaTime);
        // Only a downward velocity is cut, so a jump that starts from the platform keeps rising.
        if (on_Platform && body.velocity.y < 0)
            body.velocity = new Vector2(body.velocity.x, 0);
        player.transform.position += body.velocity * Time.deltaTime;

        Vector2 p = player.transform.position;
        float speed = player.GetComponent<Deplacement_Perso>().acc_Dep_Hori;
        string flags = "";
        // There is one digit per platform, in child order, so a hidden Platform2 gives 101.
        for (int i = 0; i < platforms.transform.childCount; i++)
            flags += platforms.transform.GetChild(i).gameObject.activeSelf ? "1" : "0";
        return FormattableString.Invariant($"position {p.x:F2} {p.y:F2} velocity {body.velocity.x:F2} {body.velocity.y:F2} speed {speed:F1} platforms {flags}");
    }
}
