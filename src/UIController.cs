using UnityEngine;

/// <summary>
/// The game's popup, buy-gold screen, garage camera and the reflection maps for paint.
/// </summary>
public class UIController : MonoBehaviour {
    public static UIController Instance;

    public GameObject popup;
    public UILabel popupLabel;
    public GameObject buyGoldScreen;
    public GameObject garageCamera;
    public Texture matteCubeMap;
    public Texture chromeCubeMap;
    public Texture normalCubeMap;

    /// <summary>
    /// Seconds that a short confirmation stays up.
    /// </summary>
    public float confirmationTime = 2f;

    void Awake() {
        Instance = this;
    }

    public void PopMessage(string message) {
        popupLabel.text = message;
        popup.SetActive(true);
    }

    /// <summary>
    /// A short confirmation closes itself.
    /// </summary>
    public void PopMessage(string message, bool isConfirmation) {
        PopMessage(message);
        if (isConfirmation) {
            Invoke("ClosePopup", confirmationTime);
        }
    }

    public void ClosePopup() {
        popup.SetActive(false);
    }

    public void BuyGold(string message) {
        PopMessage(message);
        buyGoldScreen.SetActive(true);
    }

    public void BuyGold(bool notEnoughFunds) {
        if (notEnoughFunds) {
            PopMessage("You don't have enough funds for this. Buy gold to get it now!");
        }
        buyGoldScreen.SetActive(true);
    }
}
