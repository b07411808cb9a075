using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys the energy packs. A pack is given only when the store answers paid.
/// </summary>
public class Purchaser : MonoBehaviour {

	public static Purchaser purchaserRef;

	void Awake()
	{
		purchaserRef = this;
	}

	public void BuyRefillEnergyPack()
	{
		if(BuyProduct("energy_refill_pack"))
		{
			SaveManager.SaveManagerRef.EnergyCount = 3;
			EnergyManager.EnergyManagerRef.RefillCompleteBar();
		}
	}

	public void BuyInfiniteEnergyPack()
	{
		if(BuyProduct("energy_infinite_pack"))
		{
			SaveManager.SaveManagerRef.InfinitePackPurchased = 1;
			EnergyManager.EnergyManagerRef.RefillCompleteBar();
		}
	}

	bool BuyProduct(string ProductId_)
	{
		bool isPaid = BillingStore.Purchase(ProductId_);
		if(!isPaid)
		{
			Debug.Log("Purchase not completed: "+ProductId_);
		}
		return isPaid;
	}
}
