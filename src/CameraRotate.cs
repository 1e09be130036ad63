using UnityEngine;

/// <summary>
/// The garage camera's controls, which a screen locks while it is open.
/// </summary>
public class CameraRotate : MonoBehaviour {
    public bool allowSwitching = true;
    public bool disableSlide;
}
