/*
 * Button handlers that load the scene named by Destination or Scene, or quit; LoadGameScene first
 * copies sensitivity and vertical orientation from static fields into MoveCube's static fields
 * before loading.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour 
{
	public string Destination;
	public string Scene;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void LoadScene()
	{
		Application.LoadLevel(Destination);

	}
	public void LoadGameScene()

	{
		MoveCube.xsenstivity = OneMinuteGUIMessage.xsenstivity;
		MoveCube.ysenstivity = OneMinuteGUIMessage.ysenstivity;

		// A nonzero tilt stored by DeviceOrientation.set wins; zero falls back to
		// OneMinuteGUIMessage's orientation.
		if( DeviceOrientation.verticalorientaion != 0)
		{
			MoveCube.yorientation = DeviceOrientation.verticalorientaion;

		}

		else if (DeviceOrientation.verticalorientaion == 0)
		{
			MoveCube.yorientation = OneMinuteGUIMessage.verticalorientation;

		}


		Application.LoadLevel(Destination);

	}

	public void Loadstartup()
	{
		Application.LoadLevel(Destination);
	}
	public void Quitgame()
	{
		Application.Quit();
	}
	public void LoadOrientationScene()
	{
		Application.LoadLevel(Scene);
	}
	





}
