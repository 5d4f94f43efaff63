using UnityEngine;

/// <summary>
/// In-app purchases of the shop.
/// </summary>
public class cPurchasing : MonoBehaviour
{
    public void BuyProductID(string productId)
    {
        throw new System.NotImplementedException();
    }
}
