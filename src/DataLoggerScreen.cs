using UnityEngine;

/// <summary>
/// The tune screen's data logger, with two views: the last run's log and the clutch setup.
/// </summary>
public class DataLoggerScreen : MonoBehaviour {
    public GameObject dataLogView;
    public GameObject clutchTuningView;
    public UILabel logLabel;

    public void Populate(float[] dataLog) {
        if (dataLog.Length == 0) {
            logLabel.text = "No run logged yet";
            return;
        }
        string text = string.Empty;
        foreach (float rpm in dataLog) {
            text = text + Mathf.RoundToInt(rpm) + " RPM\n";
        }
        logLabel.text = text;
    }

    public void ShowDataLog() {
        dataLogView.SetActive(true);
        clutchTuningView.SetActive(false);
    }

    public void ShowClutchTuning() {
        dataLogView.SetActive(false);
        clutchTuningView.SetActive(true);
    }
}
