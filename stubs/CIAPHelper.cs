// Stand-in for the in-app purchase store (CIAPHelper and CIAPHelperCallbacks): a billing service, which is not
// reached here. Every purchase answers unpaid; only a test's own call (mbPaid, internal, seen by the tests
// alone) makes it answer paid.
using UnityEngine;

public interface CIAPHelperCallbacks
{
	void OnPurchaseSuccessful(string pId);
	void OnPurchaseFailed(string pId, string pReason);
	void OnRestorePurchase(string[] pIds);
}

public class CIAPHelper
{
	static CIAPHelper mInstance;
	public static CIAPHelper Instance => mInstance ??= new CIAPHelper();

	internal bool mbPaid;

	public void OnPurchase(string pProductId, CIAPHelperCallbacks pCallbacks)
	{
		Debug.Log("store: purchase " + pProductId);
		if (mbPaid)
			pCallbacks.OnPurchaseSuccessful(pProductId);
		else
			pCallbacks.OnPurchaseFailed(pProductId, "no store here: not paid");
	}
}
