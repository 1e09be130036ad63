/*
 * Holds a table of in-app purchase identifiers and spends the player's cash or gold on items.
 * Costs are given in cash, and gold prices come from Utility.CashCostToGoldCost with the isVehicle
 * flag passed along. Every spend checks the balance first and returns INSUFFICIENT_FUNDS without
 * spending when it falls short.
 */
using UnityEngine;
using System.Collections;

public class Purchase {
	public static Hashtable PurchasableItems;
	static Purchase(){
		PurchasableItems = new Hashtable();
		// Each identifier maps to three integers; the static constructor fills the table once.
		PurchasableItems["com.rendavo.proseries.50goldb"] = new int[] {50,0,0};
		PurchasableItems["com.rendavo.proseries.100gold"] = new int[] {100,0,0};
		PurchasableItems["com.rendavo.proseries.250gold"] = new int[] {250,0,0};
		PurchasableItems["com.rendavo.proseries.500gold"] = new int[] {500,0,0};
		PurchasableItems["com.rendavo.proseries.750gold"] = new int[] {750,0,0};

		PurchasableItems["com.rendavo.proseries.5000cash"] = new int[] {0,5000,0};
		PurchasableItems["com.rendavo.proseries.silvermembership"] = new int[] {100,0,1};
		PurchasableItems["com.rendavo.proseries.goldmembership"] = new int[] {400,0,2};

		PurchasableItems["com.rendavo.proseries.tip"] = new int[] {0,0,0};
		PurchasableItems["com.rendavo.proseries.4000gold"] = new int[] {4000,0,0};
		PurchasableItems["com.rendavo.proseries.10000gold"] = new int[] {10000,0,0};
		PurchasableItems["com.rendavo.proseries.vipmembership"] = new int[] {0,0,2};
	}

	public static PurchaseStatus IAP (string id) {
		Debug.Log ("IAP Purchase: "+id);
		return PurchaseStatus.COMPLETE;
	}

	/// <summary>
	/// Pays in cash when cash covers the cost and goldOnly is false, otherwise in gold if gold
	/// covers the converted cost. The cash route calls the typed overload without isVehicle, which
	/// only the gold conversion uses.
	/// </summary>
	public static PurchaseStatus Item(int cashCost, bool goldOnly, bool isVehicle = false) {
		int goldCost = Utility.CashCostToGoldCost(cashCost, isVehicle);
		Debug.Log ("Gold cost: " + goldCost);
		//Check cash first to save gold
		if (GameState.Cash >= cashCost && !goldOnly) {
			return Item(cashCost, PaymentType.CASH);
		}
		// Then gold second
		else if (GameState.Gold >= goldCost) {
			return Item(cashCost, PaymentType.GOLD, isVehicle);
		}
		return PurchaseStatus.INSUFFICIENT_FUNDS;
	}
	
	public static PurchaseStatus Item(int cashCost) {
		return Item(cashCost, false, false);
	}
	
	public static PurchaseStatus ItemForGold(int goldCost) {
		if(goldCost > GameState.Gold)
			return PurchaseStatus.INSUFFICIENT_FUNDS;
		GameState.SpendGold(goldCost);
		return PurchaseStatus.COMPLETE;
	}
	
	/// <summary>
	/// Spends in the chosen currency after a balance check; any payment type other than CASH or
	/// GOLD returns ERROR.
	/// </summary>
	public static PurchaseStatus Item(int cashCost, PaymentType paymentType, bool isVehicle = false) {
		int goldCost = Utility.CashCostToGoldCost(cashCost, isVehicle);
		
		Debug.Log ("Cash Balance: " + GameState.Cash);
		Debug.Log ("Gold Balance: " + GameState.Gold);
		
		if (paymentType == PaymentType.CASH) {
			if(cashCost > GameState.Cash) {
				return PurchaseStatus.INSUFFICIENT_FUNDS;
			}
			GameState.SpendCash(cashCost);
			return PurchaseStatus.COMPLETE;
		}
		if (paymentType == PaymentType.GOLD) {
			if(goldCost > GameState.Gold) {
				return PurchaseStatus.INSUFFICIENT_FUNDS;
			}
			GameState.SpendGold(goldCost);
			return PurchaseStatus.COMPLETE;
		}
		return PurchaseStatus.ERROR;
	}
}
