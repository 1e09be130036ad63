using System;
using System.Globalization;
using UnityEngine;

public static class Utility {
    /// <summary>
    /// One gold buys 100 cash of parts and 250 cash of vehicles, rounded up.
    /// </summary>
    public static int CashCostToGoldCost(int cashCost, bool isVehicle = false) {
        return (int)Mathf.Ceil(cashCost / (isVehicle ? 250f : 100f));
    }

    /// <summary>
    /// Silver members pay 10 percent less and gold members 20 percent less.
    /// </summary>
    public static int MemberDiscount(int cost) {
        switch ((MemberLevel)PlayerPrefs.GetInt("IsMember")) {
            case (MemberLevel.Silver):
                return Mathf.RoundToInt(cost * .9f);
            case (MemberLevel.Gold):
                return Mathf.RoundToInt(cost * .8f);
            default:
                return cost;
        }
    }

    public static float Round(float value, int digits) {
        return (float)Math.Round(value, digits);
    }

    /// <summary>
    /// ".5|.25|" gives .5 and .25; the trailing separator adds nothing.
    /// </summary>
    public static float[] StringToFloatArray(string values) {
        string[] parts = values.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        float[] result = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++) {
            result[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        return result;
    }

    public static GameObject[] AddToGameObjectArray(GameObject item, GameObject[] array) {
        GameObject[] result = new GameObject[array.Length + 1];
        array.CopyTo(result, 0);
        result[array.Length] = item;
        return result;
    }

    /// <summary>
    /// The first child whose name is name, or contains it when nameContains is set; recursive also
    /// searches the children's children. Null when there is none.
    /// </summary>
    public static GameObject FindChild(GameObject parent, string name, bool recursive, bool nameContains) {
        foreach (Transform child in parent.transform) {
            if (child.name == name || (nameContains && child.name.Contains(name))) {
                return child.gameObject;
            }
            if (recursive) {
                GameObject found = FindChild(child.gameObject, name, true, nameContains);
                if (found != null) {
                    return found;
                }
            }
        }
        return null;
    }
}
