/*
 * Runs the coin shop. Each coin button asks the purchase helper to buy its product ID, passing
 * this screen as the callback. On success the same ID is mapped back to a coin amount, which is
 * added to the saved money. Back goes to the menu or to car selection, as the MoneyBack setting
 * says.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseScreen : MonoBehaviour,CIAPHelperCallbacks 
{
	public Text Mymoney;
	// Use this for initialization
	void Start () 
	{
		SoundHandler.Instance.MenuBackGround();

		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		Mymoney.text =  PlayerPrefs.GetInt("Money").ToString();
		
	}
	
	public void OnMoseButtonClick (GameObject goButton)
	 {
		SoundHandler.Instance.PlayButtoSound();
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		
		if(lstrGOName == "1000")
		{
			// These product ID strings must match those in OnPurchaseSuccessful exactly, or a
			// completed purchase is only logged as unknown.
			CIAPHelper.Instance.OnPurchase("com.allaren.race1.1000coins",this);

		}
		else if(lstrGOName=="2000")
		{

			CIAPHelper.Instance.OnPurchase("allaren.race1.2000",this);

		}
		else if(lstrGOName=="5000")
		{
			CIAPHelper.Instance.OnPurchase("com.allaren.race1.5000coins",this);
		}
		else if(lstrGOName=="10000")
		{
			CIAPHelper.Instance.OnPurchase("com.allaren.race1.10000coins",this);

		}
		else if(lstrGOName=="30000")
		{
			CIAPHelper.Instance.OnPurchase("allaren.race1.30000",this);

		}
		else if(lstrGOName == "Back")
			{
				if(PlayerPrefs.GetInt("MoneyBack")==1)
					{
						UIHandler.ShowScreen("MenuScreen");
					}
						else
					 {
					 	UIHandler.ShowScreen("CarSelection");
					 }
			}
	}

	void MoneyAdding(int Money)
	{
		// The amount is added to the stored total and saved, and the label is then redrawn from
		// the saved value.
		int mt =	PlayerPrefs.GetInt("Money")+Money;
		PlayerPrefs.SetInt("Money",mt);
	  Mymoney.text =  PlayerPrefs.GetInt("Money").ToString();



	}

		public void OnPurchaseSuccessful (string pId) 
		{	

			Debug.Log("Purchase success "+pId);
			if(pId == "com.allaren.race1.1000coins")
			{
				MoneyAdding(1000);
			}
			else if(pId == "allaren.race1.2000")
			{
				MoneyAdding(2000);
			}
			else if(pId == "com.allaren.race1.5000coins")
			{
				MoneyAdding(5000);
			}
			else if(pId == "com.allaren.race1.10000coins")
			{
				MoneyAdding(10000);
			}
			else if( pId == "allaren.race1.30000")
			{
				MoneyAdding(30000);
			}
			else
			{
				Debug.Log("Unknown purchase "+pId);
			}
		}
		
		public void OnPurchaseFailed (string pId, string pReason)
		{
			// A failed purchase is only logged, and the money stays unchanged.
			Debug.Log("Purchase failed "+pId);
			Debug.Log("Reason "+pReason);
		}
		
		public void OnRestorePurchase(string[] pIds)
		{
		}
}
