/*
 * Drives the energy store popup: Awake publishes the instance as EnergyIAPref, Start hides the
 * popup, and ShowPopup reopens it and fills its heading and portrait from the saved energy count.
 * EnergyManager pushes the refill countdown into TimerText, and the buy and video buttons hand off
 * to the purchase and advert managers.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyIAP : MonoBehaviour {

	public GameObject Popupobj;
	public Text TimerText;
	public GameObject TopTextContent;
	public GameObject NextEnergySectionObj;

	public static EnergyIAP EnergyIAPref;

	public GameObject InfoSectionObj;
	public Sprite [] EthanImageExpressions;
	public Image EthanImage;



	void Awake()
	{
		EnergyIAPref=this;
	}

	// Use this for initialization
	void Start () {
		HidePopup();
	}

	public void SetTimerText(string Text_)
	{
		TimerText.text = Text_;
	}
	
	public void ShowPopup()
	{
		Popupobj.SetActive(true);
		// GameManager.isEnergyPopupOpen mirrors the popup's visibility, and HidePopup clears it.
		GameManager.isEnergyPopupOpen=true;
		
		ConfigurePopup();
	}
	
	public void HidePopup()
	{
		GameManager.isEnergyPopupOpen=false;
		Popupobj.SetActive(false);
	}
	
	void ConfigurePopup()
	{
		// At three or more energy, the next-energy section is swapped for the info section. Below
		// three, neither section is touched, so both keep their last state.
		if(SaveManager.SaveManagerRef.EnergyCount >= 3)
		{
			NextEnergySectionObj.SetActive(false);
			InfoSectionObj.SetActive(true);
		}
		
		if(SaveManager.SaveManagerRef.EnergyCount <=0)
		{	
			TopTextContent.GetComponent<Text>().text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("ETHAN_TIRED",SaveManager.SaveManagerRef.GetLanguage());
			EthanImage.sprite =EthanImageExpressions[1];
			
		}
		else
		{
			TopTextContent.GetComponent<Text>().text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("ENERGY_STORE",SaveManager.SaveManagerRef.GetLanguage());
			EthanImage.sprite =EthanImageExpressions[0];
		}
		
	}

	public void BuyInfinitepack()
	{
		Purchaser.purchaserRef.BuyInfiniteEnergyPack();
	}

	public void BuyRefillpack()
	{
		Debug.Log("BuyRefillpack");
		Purchaser.purchaserRef.BuyRefillEnergyPack();
	}

	public void ShowRewardedAD()
	{
		if(Advertisment.AdvertismentManagerRef!=null)
		{
			Advertisment.AdvertismentManagerRef.ShowRewardedAds();


			if(GameAnalyticsScript.FlurryAgent !=null)
			{
				GameAnalyticsScript.FlurryAgent.service.LogEvent("IAP_WATCHVIDEO_PRESSED");
			}
	
		}
		
	}

}
