using UnityEngine;

/// <summary>
/// Holds the item index that BordCreater gives a spawned coin.
/// </summary>
public class CoinItem : MonoBehaviour {
	public int indexHihou;
}
