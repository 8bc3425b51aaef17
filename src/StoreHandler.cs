/*
 * Drives the store panel: enabling it hides the menu buttons and fills three price labels, its
 * buttons buy products 0 to 2, and Back restores the menu and disables the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreHandler : MonoBehaviour
{
    public GameObject MenuButtons;

    public Text NoAds, AllSharks, UnlockAll;

    private void OnEnable()
    {
        MenuButtons.SetActive(false);

        // Indices 0, 1 and 2 here must match those passed to PurchaseProduct in OnPClick.
        PluginManager.Instance.SetProductText(0, NoAds, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(1, AllSharks, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(2, UnlockAll, PluginManager.InAppPriceType.Normal);

    }

    void Start()
    {
       
    }

    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }

    public void OnBackClick()
    {
        MenuButtons.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void OnPClick(int N)
    {
        // Values of N other than 0, 1 or 2 do nothing.
        switch (N)
        {
            case 0:
                PluginManager.Instance.PurchaseProduct(0, PluginManager.InAppPriceType.Normal);
                break;
            case 1:
                PluginManager.Instance.PurchaseProduct(1, PluginManager.InAppPriceType.Normal);
                break;
            case 2:
                PluginManager.Instance.PurchaseProduct(2, PluginManager.InAppPriceType.Normal);
                break;
            
        }
    }
}
