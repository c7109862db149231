/*
 * Clicking this object starts a coin-pack purchase through OpenIAB's InAppBtn.
 */
using UnityEngine;

public class IAPCaller : MonoBehaviour {

    void OnMouseDown()
    {
        GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("buy_100_coins_1");
    }
}
