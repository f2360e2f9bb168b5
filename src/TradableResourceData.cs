/*
 * One tradable resource's offer: units received per trade and the gem price range.
 */
using UnityEngine;

public class TradableResourceData
{
    public Resource resource;
    public int quantityForSale;
    public int minGemsNeeded;
    public int maxGemsNeeded;
}
