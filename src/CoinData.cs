/*
 * Serializable coin pack entry giving a coin amount, purchase product id and picture.
 */
using UnityEngine;

[System.Serializable]
public class CoinData
{
    public string id;
    public int coinNum;
    public string iapProductId;
    public string uiPic;
}
