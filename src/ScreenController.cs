using UnityEngine;

/// <summary>
/// The base of the game's screens.
/// </summary>
public class ScreenController : MonoBehaviour {
    public virtual void ShowScreen(string name) {
    }
}
