/*
 * Hands a purchase button's product type to PhoenixIAPManager.BuyProduct; registers itself as
 * Instance on Awake.
 */
using UnityEngine;

public class PhoenixIAPSystem : MonoBehaviour
{
    public static PhoenixIAPSystem Instance;

    public enum TypePurchase { UnlockAll }

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseButton(TypePurchase type)
    {
        PhoenixIAPManager.Instance.BuyProduct(type);
    }
}
