using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases of the shop. A paid ruby product adds the rubies that its id ends with; a paid
/// pack is granted by its cShopPack. A purchase that fails shows the fail popup and changes nothing.
/// </summary>
public class cPurchasing : MonoBehaviour, IStoreListener
{
    private const string _rubyProduct = "supermushroom_ruby_";

    private int[] _rubys = { 100, 525, 1100, 6000, 12500 };

    // Index i is the product of cShopManager._Packs[i].
    private string[] _packProducts = { "supermushroom_package_999", "supermushroom_package_2999", "supermushroom_package_4999" };

    private IStoreController _controller;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < _rubys.Length; i++)
        {
            builder.AddProduct(_rubyProduct + _rubys[i].ToString(), ProductType.Consumable);
        }
        for (int i = 0; i < _packProducts.Length; i++)
        {
            builder.AddProduct(_packProducts[i], ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        // Until the store has answered there is nothing to buy from.
        if (_controller == null)
        {
            cManagerMainScene._GetInst()._shopManager._PopupFail();
            return;
        }
        _controller.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _controller = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        cShopManager shop = cManagerMainScene._GetInst()._shopManager;

        if (id.StartsWith(_rubyProduct))
        {
            cRoot._GetInst()._SetRuby(int.Parse(id.Substring(_rubyProduct.Length)));
        }
        else
        {
            shop._Packs[System.Array.IndexOf(_packProducts, id)]._PackBuy();
        }
        shop._PopupComPlate();

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        cManagerMainScene._GetInst()._shopManager._PopupFail();
    }
}
