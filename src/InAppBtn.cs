using UnityEngine;

public class InAppBtn : MonoBehaviour
{
	/// <summary>
	/// Asks the store for the SKU; once paid, the coins that it names ("buy_100_coins_1" names 100)
	/// are added to coins and gems as the wheel's prize is, and the label shows them.
	/// </summary>
	public void PurchaseCall(string sku)
	{
		if (!Store.Purchase(sku))
		{
			Debug.Log("Purchase failed: " + sku);
			return;
		}
		int coins = System.Convert.ToInt32(sku.Split('_')[1]);
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + coins);
		PlayerPrefs.Save();
		AppController.numberOfCoins.UpdateCoinsText();
	}
}
