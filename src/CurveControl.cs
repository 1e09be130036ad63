using UnityEngine;

/// <summary>
/// One of the tune screen's curve editors. Each point is a slider over the car's stored values of
/// its curve ("_Fuel_Values", "_Timing_Values", ...), and only as many points show as the installed
/// controller has ways.
/// </summary>
public class CurveControl : MonoBehaviour {
    public CurveToControl curve;
    public UISlider[] points;

    public void Refresh() {
        Vehicle vehicle = GameState.CurrentVehicle;
        string part = curve == CurveToControl.Fuel ? "Fuel Controller" : curve == CurveToControl.Timing ? "Timing Controller" : "Nitrous/Boost Controller";
        int ways = 0;
        foreach (int stageWays in new int[] { 3, 6, 8 }) {
            Modification controller = Modification.GetByName(stageWays + "-Way " + part, vehicle.Class);
            if (controller != null && vehicle.HasModificationInstalled(controller.id)) {
                ways = stageWays;
            }
        }
        float[] values = Utility.StringToFloatArray(DataStore.GetString(vehicle.key + "_" + curve + "_Values", ".5|.5|.5|.5|.5|.5|.5|.5|"));
        for (int i = 0; i < points.Length; i++) {
            points[i].gameObject.SetActive(i < ways);
            if (i < values.Length) {
                points[i].value = values[i];
            }
        }
    }
}
