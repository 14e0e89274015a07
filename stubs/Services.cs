// Stand-ins for the outside services: GoogleIAB is the billing service and answers unpaid,
// AdsManager is the ad network, CrossPromotionManager is the cross-promotion server.
using UnityEngine;

public class GoogleIAB {
	static GoogleIAB instance = new GoogleIAB();
	public string lastSku;

	public static GoogleIAB Instance() {
		return instance;
	}

	// Nothing is paid here: the purchase is refused and no purchase flag is set.
	public void Purchase(string sku) {
		lastSku = sku;
		Debug.Log("Billing: " + sku + " was not paid");
	}
}

public class AdsManager {
	public static AdsManager Instance = new AdsManager();
	public int shown;

	public void ShowFullScreenAds() {
		shown++;
		Debug.Log("Ads: full-screen ad " + shown);
	}
}

public class CrossPromotionManager {
	public static CrossPromotionManager Instance = new CrossPromotionManager();
	// A blank placeholder: the promotion's art is not here.
	public Texture FullScreenPromoTexture = new Texture { name = "blank" };
}
