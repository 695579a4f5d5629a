/*
 * Holds player settings as public fields, with vibration on and calibration -0.6 by default.
 */
using UnityEngine;

public class SavedOptions : MonoBehaviour
{
    public bool optionSound;
    public bool optionMusic;
    public bool optionVibrate = true;
    public bool invertControl;
    public bool skipTutorial;
    public float calibration = -0.6f;
}
