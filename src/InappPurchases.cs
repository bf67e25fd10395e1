/*
 * Starts the billing plugin with publicKey on Start and listens for successful purchases only
 * while the component is enabled. Any success sets the CAN_SHOW_ADS preference to 1, whatever SKU
 * was bought.
 */
using UnityEngine;

public class InappPurchases : MonoBehaviour
{
    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";



    void Start()
    {
        InAppBilling.Init(publicKey);
    }

    void OnEnable()
    {
        InAppBilling.PurchaseSucceeded += verification;
    }

    /// <summary>
    /// Unsubscribing here means a disabled or destroyed component no longer gets purchase events.
    /// </summary>
    void OnDisable()
    {
        InAppBilling.PurchaseSucceeded -= verification;
    }

	public void Buy(string sku){
        InAppBilling.Purchase(sku);
	}

    private void verify()
    {
        PlayerPrefs.SetInt("CAN_SHOW_ADS", 1);

     
	}

	/// <summary>
	/// The data and signature arguments are not read before calling verify.
	/// </summary>
	private void verification(string data, string signature)
	{
		verify ();

	}
}
