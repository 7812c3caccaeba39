/*
 * Clicking asks Billing to buy the pack named by packType, and credits coins only when Purchase
 * returns true.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour
{
	public Shop shop;

	public enum GoldPack { GOLD_5, GOLD_15, GOLD_50, GOLD_150, GOLD_500};
	public GoldPack packType;
	/// <summary>
	/// Ordered like GoldPack, so GOLD_50 has index 2 and gives 50.
	/// </summary>
	private int[] packCoins = new int[]{5, 15, 50, 150, 500};
	
	private void OnClick()
	{
		Debug.Log ("BuyButton");
		if (Billing.Purchase (packType.ToString ()))
			GameData.AddCoins (packCoins[(int)packType]);
	}
}
