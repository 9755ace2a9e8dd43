/*
 * Buys or restores through Store and grants each product reported paid; only UnlockAll grants
 * anything, saving the unlock flag as true at once.
 */
using UnityEngine;

public class PhoenixIAPManager : MonoBehaviour
{
    public static PhoenixIAPManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void BuyProduct(PhoenixIAPSystem.TypePurchase type)
    {
        if (Store.Purchase(type.ToString()))
        {
            Grant(type.ToString());
        }
    }

    public void RestorePurchases()
    {
        foreach (string product in Store.Restore())
        {
            Grant(product);
        }
    }

    void Grant(string product)
    {
        // Compared by enum name, since Store reports products as strings.
        if (product == PhoenixIAPSystem.TypePurchase.UnlockAll.ToString())
        {
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject, "true", true);
        }
    }
}
