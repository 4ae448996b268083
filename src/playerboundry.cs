/*
 * Records, in static fields shared by every instance, whether the object tagged "cube" is inside
 * this trigger and the latest ground-level position of each player-tagged object standing in it.
 * Other scripts read these fields: radar4_script uses player4position and inside_boundary to
 * decide whether player4 may keep chasing the ball.
 */
using UnityEngine;

public class playerboundry : MonoBehaviour {

    /// <summary>
    /// Static, so every playerboundry instance writes the same fields and the last write in a
    /// physics step wins; each position stays at zero until its player first stays inside a
    /// trigger.
    /// </summary>
    public static Vector3 position, player11position, player10position, player9position, player8position, player7position, player6position, player5position, player4position, player3position, player2position, player1position;
    /// <summary>
    /// True from the cube's trigger enter until its trigger exit on any instance, since the flag is
    /// shared.
    /// </summary>
    public static bool inside_boundary;
    // Use this for initialization
    void Start () {
        // Each instance's Start resets the shared values again, so they start from zero and false
        // whatever the start order.
        position = new Vector3();
        player11position = new Vector3(); player10position = new Vector3(); player9position = new Vector3();
        player8position = new Vector3(); player7position = new Vector3(); player6position = new Vector3();
        player5position = new Vector3(); player4position = new Vector3(); player3position = new Vector3();
        player2position = new Vector3(); player1position = new Vector3();

        inside_boundary = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the tag "cube" counts; other colliders entering leave the flag unchanged.
        if (other.tag == "cube")
        {
            inside_boundary = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "cube")
        {
            inside_boundary = false;
        }
    }

    /// <summary>
    /// Runs on every physics step while a collider overlaps, so a tracked position follows its
    /// player continuously. The tag checks are independent, but a collider has one tag, so at most
    /// one branch runs per call.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "player11")
        {
            player11position = other.transform.position;
            // Forcing y to 0.3 keeps the stored point on the players' ground plane, so distances
            // measured against a home point at y 0.3 are horizontal only.
            player11position.y = 0.3f;
        }
        if (other.tag == "player10")
        {
            player10position = other.transform.position;
            player10position.y = 0.3f;
        }
        if (other.tag == "player9")
        {
            player9position = other.transform.position;
            player9position.y = 0.3f;
        }
        if (other.tag == "player8")
        {
            player8position = other.transform.position;
            player8position.y = 0.3f;
        }
        if (other.tag == "player7")
        {
            player7position = other.transform.position;
            player7position.y = 0.3f;
        }
        if (other.tag == "player6")
        {
            player6position = other.transform.position;
            player6position.y = 0.3f;
        }
        if (other.tag == "player5")
        {
            player5position = other.transform.position;
            player5position.y = 0.3f;
        }
        if (other.tag == "player4")
        {
            player4position = other.transform.position;
            player4position.y = 0.3f;
        }
        if (other.tag == "player3")
        {
            player3position = other.transform.position;
            player3position.y = 0.3f;
        }
        if (other.tag == "player2")
        {
            player2position = other.transform.position;
            player2position.y = 0.3f;
        }
        if (other.tag == "player1")
        {
            player1position = other.transform.position;
            player1position.y = 0.3f;
        }
    }
}
