/*
 * Moves both goal ends back and forth along z together, the own one at x 9.2 and the opponent one
 * mirrored at -9.2, and carries the cube beside whichever one holds it. When the cube enters this
 * object's trigger, the last sender recorded by radar1_script decides who scores. If it was the
 * user, the user scores and loses the ball; if it was player8, the opponent scores and player8
 * gives up the ball.
 */
using UnityEngine;

public class MoveGoalends : MonoBehaviour {

    public static GameObject Goalend;
    public static GameObject Opponentgoalend;

    public float py_max, py_min;
    public float speed;
    /// <summary>
    /// Direction flags; Start sets movement toward py_max first.
    /// </summary>
    bool atmax, atmin;

    public static bool goalendhasball, oppgaolendhasball;

	void Start () {
        atmax = false;
        atmin = true;
        goalendhasball = false;
        oppgaolendhasball = false;

        Goalend = GameObject.FindWithTag("Goalend");
        Opponentgoalend = GameObject.FindWithTag("Opponentgoal");
    }

    void Update()
    {

        if (atmin)
        {
            // Both ends take the Goalend's new z, so they stay level. A held cube rides at x ±8.5
            // and y -2, below the field.
            float pz = Goalend.transform.position.z + speed * Time.deltaTime;
            Goalend.transform.position = new Vector3(9.2f, 0, pz);
            Opponentgoalend.transform.position = new Vector3(-9.2f, 0, pz);

            if (goalendhasball)
            {
                MoveCube.cube.transform.position = new Vector3(8.5f, -2, pz);
            }
            else if (oppgaolendhasball)
            {
                MoveCube.cube.transform.position = new Vector3(-8.5f, -2, pz);
            }

            // The direction flips only after z reaches the limit, so it can pass it by up to one
            // frame's step.
            if (pz >= py_max)
            {
                atmin = false;
                atmax = true;
            };
        }
        else
            if (atmax)
        {
            float pz = Goalend.transform.position.z - speed * Time.deltaTime;
            Goalend.transform.position = new Vector3(9.2f, 0, pz);
            Opponentgoalend.transform.position = new Vector3(-9.2f, 0, pz);

            if (goalendhasball)
            {
                MoveCube.cube.transform.position = new Vector3(8.5f, -2, pz);
            }
            else if (oppgaolendhasball)
            {
                MoveCube.cube.transform.position = new Vector3(-8.5f, -2, pz);
            }

            if (pz <= py_min)
            {
                atmin = true;
                atmax = false;
            };

        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "cube")
        {
            // Both checks test the same string, so at most one scorer acts per trigger.
            if (radar1_script.sendingplayer == "user")
            {
                goalendhasball = true;
                MoveCube.userhasball = false;
                // Disabling MoveCube on the user and cube objects stops tilt control after the
                // goal.
                MoveCube.user.GetComponent<MoveCube>().enabled = false;
                MoveCube.cube.GetComponent<MoveCube>().enabled = false;
                oppgaolendhasball = false;
                GameController.userscore++;
            };
            if (radar1_script.sendingplayer == "player8")
            {
                radar8_script.player8.GetComponent<Renderer>().material = PlayerController.still;
                Hitbyplayer8_script.hasball = false;
                radar8_script.player8kickball = false;
                oppgaolendhasball = true;
                goalendhasball = false;
                GameController.opponentscore++;
            };
        };
    }

    void OnGUI()
    {

    }


}
