/*
 * Backs a settings screen. Start finds the horizontal and vertical scrollbars by tag. VaulesSet
 * turns their positions into tilt sensitivities and sets MoveCube's resting vertical tilt,
 * ResetValues restores the defaults, and ChangeAudio toggles sound. VaulesSet and ResetValues
 * depend on Start having found both scrollbars.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneMinuteGUIMessage : MonoBehaviour
{
    public GameObject horizontal_senstivity;
    public GameObject vertical_sensitivity;
    private Scrollbar horizontal_scrollbar;
    private Scrollbar vertical_scrollbar;
    public Text musictext;
    /// <summary>
    /// Written by VaulesSet; these are this class's own statics, separate from MoveCube's fields
    /// with the same names.
    /// </summary>
    public static float xsenstivity;
    public static float ysenstivity;

    /// <summary>
    /// Fallback resting vertical tilt, used when DeviceOrientation holds zero.
    /// </summary>
    public static float verticalorientation = -0.02f;

    public string Scene;

    void Start()
    {
        // FindWithTag returns null when no object has the tag; the exception that follows is
        // swallowed, which leaves the scrollbars null.
        try{
        horizontal_senstivity = GameObject.FindWithTag("x_slider");
        vertical_sensitivity = GameObject.FindWithTag("y_slider");

        horizontal_scrollbar = horizontal_senstivity.GetComponent<Scrollbar>();
        vertical_scrollbar = vertical_sensitivity.GetComponent<Scrollbar>();
        }catch {}
    }

    void Update()
    {

    }

    public void VaulesSet()
    {
		try {
			  // Maps the slider in 0.1-wide bands, each with an inclusive upper bound, to
			  // thresholds that fall by 0.02 from 0.22 to 0.04. A higher slider gives a smaller
			  // threshold; for example, 0.8 falls in (0.7, 0.8] and gives 0.08.
			  if (horizontal_scrollbar.value >= 0 && horizontal_scrollbar.value <= 0.1f)
            {
                xsenstivity = 0.22f;
            }
            else if (horizontal_scrollbar.value > 0.1f && horizontal_scrollbar.value <= 0.2f)
            {
                xsenstivity = 0.20f;
            }
            else if (horizontal_scrollbar.value > 0.2f && horizontal_scrollbar.value <= 0.3f)
            {
                xsenstivity = 0.18f;
            }
            else if (horizontal_scrollbar.value > 0.3f && horizontal_scrollbar.value <= 0.4f)
            {
                xsenstivity = 0.16f;
            }
            else if (horizontal_scrollbar.value > 0.4f && horizontal_scrollbar.value <= 0.5f)
            {
                xsenstivity = 0.14f;
            }
            else if (horizontal_scrollbar.value > 0.5f && horizontal_scrollbar.value <= 0.6f)
            {
                xsenstivity = 0.12f;
            }
            else if (horizontal_scrollbar.value > 0.6f && horizontal_scrollbar.value <= 0.7f)
            {
                xsenstivity = 0.1f;
            }
            else if (horizontal_scrollbar.value > 0.7f && horizontal_scrollbar.value <= 0.8f)
            {
                xsenstivity = 0.08f;
            }
            else if (horizontal_scrollbar.value > 0.8f && horizontal_scrollbar.value <= 0.9f)
            {
                xsenstivity = 0.06f;
            }
            else if (horizontal_scrollbar.value > 0.9f && horizontal_scrollbar.value <= 1)
            {
                xsenstivity = 0.04f;
            }

            // Vertical thresholds run from 0.3 down to 0.04 in uneven steps, and 0.8 gives 0.10. A
            // value that matches no band leaves the previous sensitivity in place.
            if (vertical_scrollbar.value >= 0 && vertical_scrollbar.value <= 0.1f)
            {
                ysenstivity = 0.3f;
            }
            else if (vertical_scrollbar.value > 0.1f && vertical_scrollbar.value <= 0.2f)
            {
                ysenstivity = 0.27f;
            }
            else if (vertical_scrollbar.value > 0.2f && vertical_scrollbar.value <= 0.3f)
            {
                ysenstivity = 0.25f;
            }
            else if (vertical_scrollbar.value > 0.3f && vertical_scrollbar.value <= 0.4f)
            {
                ysenstivity = 0.22f;
            }
            else if (vertical_scrollbar.value > 0.4f && vertical_scrollbar.value <= 0.5f)
            {
                ysenstivity = 0.19f;
            }
            else if (vertical_scrollbar.value > 0.5f && vertical_scrollbar.value <= 0.6f)
            {
                ysenstivity = 0.16f;
            }
            else if (vertical_scrollbar.value > 0.6f && vertical_scrollbar.value <= 0.7f)
            {
                ysenstivity = 0.13f;
            }
            else if (vertical_scrollbar.value > 0.7f && vertical_scrollbar.value <= 0.8f)
            {
                ysenstivity = 0.10f;
            }
            else if (vertical_scrollbar.value > 0.8f && vertical_scrollbar.value <= 0.9f)
            {
                ysenstivity = 0.07f;
            }
            else if (vertical_scrollbar.value > 0.9f && vertical_scrollbar.value <= 1)
            {
                ysenstivity = 0.04f;
            }

            // A nonzero recorded orientation wins, and zero falls back to verticalorientation. An
            // exception anywhere above is caught and skips the remaining steps.
            if (DeviceOrientation.verticalorientaion != 0)
            {
                MoveCube.yorientation = DeviceOrientation.verticalorientaion;
            }
            else
            if (DeviceOrientation.verticalorientaion == 0)
            {
                MoveCube.yorientation = verticalorientation;
            }
		}catch{}
    }

    public void ResetValues(){
      // Through VaulesSet's bands, 0.8 on both sliders means 0.08 and 0.10. This method sets only
      // the slider positions and does not call VaulesSet.
      horizontal_scrollbar.value = 0.8f;
      vertical_scrollbar.value = 0.8f;
      verticalorientation = -0.02f;
      AudioListener.pause = false;
      musictext.text = "ON";

      // Also removes the stored username preference.
      if(PlayerPrefs.HasKey("username")){
        PlayerPrefs.DeleteKey("username");
      }
  }

    public void ChangeAudio()
    {
        // The label text serves as the audio state; any text other than "ON" or "OFF" leaves both
        // the label and the audio unchanged.
        if (musictext.text == "ON")
        {
            AudioListener.pause = true;
            musictext.text = "OFF";
        }
        else if (musictext.text== "OFF")
        {
            AudioListener.pause = false;
            musictext.text = "ON";
        }
    }
}
