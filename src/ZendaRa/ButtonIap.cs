/*
 * Shows a store product's price and, on click, passes its id to PluginManager.BuyProduct. The
 * purchase result is not handled here; BuyCoinView credits coins when IAP_EVENT reports success.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZendaRa
{
    public class ButtonIap : MonoBehaviour
    {
        public Text priceText;

        public void Init(IapProduct po, IapProductType type)
        {
            // The price text is set before the Button check, so it shows even when no Button is
            // found.
            priceText.text = po.priceTag;
            po.iapProductType = type;

            Button button = GetComponent<Button>();
            if (button == null)
            {
                Debug.LogError("CoinButton 为空");
                return;
            }
            // Clearing first keeps repeated Init calls from sending duplicate purchase requests.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate
            {
                AudioManager.Instance.PlayTone(ToneType.ButtonClick);
                PluginManager.Instance.BuyProduct(po.id);
            });

        }

    }
}
