/*
 * Keeps two pools of pre-made coins, 20 regular and 20 big, created disabled under coinHolder in
 * Awake. A coin counts as free while it is inactive in the hierarchy. GetCoin returns the first
 * free coin of the requested type with its value set, and the Place methods activate it.
 * Deactivating a coin puts it back in the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinManager : MonoBehaviour {

	public enum CoinType
	{
		Coin,
		BigCoin,
	}

	public CoinContoller coinPrefab;
	public CoinContoller bigCoinPrefab;
	private CoinContoller bigCoinObj;
	[HideInInspector]
	public List<CoinContoller> coinPrefabList;
	[HideInInspector]
	public List<CoinContoller> bigCoinPrefabList;
	public Transform coinHolder;

	public static CoinManager Instance;
	void Awake ()
	{
		Instance = this;

		GenerateCoins(20);
		GenerateBigCoins(20);
	}
	void GenerateCoins(int totalNumber)
	{
		for(int i = 1;i <= totalNumber;i++)
		{
			CoinContoller coin = Instantiate(coinPrefab)as CoinContoller;
			coinPrefabList.Add(coin);
			coin.transform.parent = coinHolder;
			coin.gameObject.SetActive(false);
		}
	}
	void GenerateBigCoins(int totalNumber)
	{
		for(int i = 1;i <= totalNumber;i++)
		{
			CoinContoller bigCoin = Instantiate(bigCoinPrefab) as CoinContoller;
			bigCoinPrefabList.Add(bigCoin);
			bigCoin.transform.parent = coinHolder;
			bigCoin.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Gets the coin based on the coin type.
	/// </summary>
	public CoinContoller GetCoin(CoinType _coinType, int value)
	{
		if(_coinType == CoinType.Coin)
		{
			foreach(CoinContoller _coin in coinPrefabList)  {

				// Because the check uses activeInHierarchy, every coin also counts as free while
				// coinHolder itself is inactive.
				if(!_coin.gameObject.activeInHierarchy)
				{
					_coin.coinValue = value;
					return _coin;
				}

			}
		}

		if(_coinType == CoinType.BigCoin)
		{
			foreach(CoinContoller _coin in bigCoinPrefabList)  {

				if(!_coin.gameObject.activeInHierarchy)
				{
					_coin.coinValue = value;
					return _coin;
				}
			}
		}
		// Null comes back when every coin of that type is active, and callers test for it before
		// use.
		return null;
	}

	public void PlaceCoin(CoinType coinType,int coinValue)
	{
		CoinContoller _coin = GetCoin(coinType, coinValue);
		if(_coin)
		{
			// The coin is not moved here, so it appears wherever it last stood.
			_coin.gameObject.SetActive(true);
		}
	}

	public void PlaceCoinInBetween(CoinType coinType,int coinValue,Transform pos)
	{
		CoinContoller _coin = GetCoin(coinType, coinValue);
		if(_coin)
		{
			Vector3 coinPosition = pos.position;
			// The coin is lifted one unit along the transform's up axis. A pos at (0, 0, 5) with
			// up (0, 1, 0) gives (0, 1, 5).
			coinPosition += pos.transform.up * 1.0f;
			_coin.transform.position = coinPosition;
			_coin.transform.rotation = pos.rotation;
			_coin.gameObject.SetActive(true);
		}
	}
}
