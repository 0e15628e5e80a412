// Stand-in for the app store billing behind GameManager.PurchasePackage: records each request and
// answers unpaid unless SetAnswer made it answer paid.
using System.Collections.Generic;

public static class Billing {

	public static List<string> Requests = new List<string> ();

	private static bool paid;

	public static bool Purchase (string productId) {
		Requests.Add (productId);
		return paid;
	}

	public static void SetAnswer (bool paid) {
		Billing.paid = paid;
	}
}
