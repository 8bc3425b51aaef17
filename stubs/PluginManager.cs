// Stand-in for the app-store plugin's ad, purchase and analytics services, which are not rebuilt:
// prices come from its own small catalogue, every purchase answers unpaid, and no ad is shown.
using UnityEngine;
using UnityEngine.UI;

public class PluginManager
{
    public enum InAppPriceType { Normal }

    public static PluginManager Instance = new PluginManager();

    // Products 0 (no ads), 1 (all sharks) and 2 (unlock all).
    string[] _prices = { "$1.99", "$4.99", "$2.99" };

    public void SetProductText(int index, Text label, InAppPriceType type) => label.text = _prices[index];

    public void PurchaseProduct(int index, InAppPriceType type) => MonoBehaviour.print("Purchase of product " + index + ": unpaid, nothing granted");

    public void MoreGames() => MonoBehaviour.print("More games: the store's page would open here");

    public void RequestInterstitial(int placement) => MonoBehaviour.print("Interstitial " + placement + ": no ad shown");

    public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page) => MonoBehaviour.print("Analytics: " + page);

    public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page, int level) => MonoBehaviour.print("Analytics: " + page + ", level " + level);
}

public class AnalyticsHandler_CaltaVo
{
    public enum Page { Game_Page, Level_Failed }
}
