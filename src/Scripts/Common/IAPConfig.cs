/*
 * Describes the purchasable items loaded from the IAPConfig JSON resource and wraps a purchase
 * result. Both lookups scan the array in order and return the first match, or null when none
 * matches.
 */
using System;

[Serializable]
public class IAPConfig
{
    public IAPItem[] iAPConfig;

    public IAPItem GetIAPItemByID(int ID)
    {
        for (int i = 0; i < iAPConfig.Length; i++)
        {
            if (iAPConfig[i].ID == ID)
            {
                return iAPConfig[i];
            }
        }

        return null;
    }

    public IAPItem GetIAPItemByProductID(string ID)
    {
        for (int i = 0; i < iAPConfig.Length; i++)
        {
            if (iAPConfig[i].Product_ID == ID)
            {
                return iAPConfig[i];
            }
        }

        return null;
    }
}

[Serializable]
public class IAPItem
{
    public int ID;
    public string Product_ID;
    public int BuyNum;
    public string Describe;
    public string Price;
    public int CN_Price;
    public int CN_BuyNum;
    public string CN_Describe;
    public int CN_FirstBuyGiveNum;
    public int ProductType = 1;
}

public class IAPResult
{
    public int ID;
    public int BuyNum;

    public IAPResult()
    {
    }

    /// <summary>
    /// Needs IAPManager to be initialized with a config; the result copies ID and CN_BuyNum, not
    /// BuyNum.
    /// </summary>
    public IAPResult(int id)
    {
        IAPItem iapItem = IAPManager.Instance.GetIAPItemByID(id);
        Create(iapItem);
    }

    public IAPResult Create(IAPItem iapItem)
    {
        ID = iapItem.ID;
        BuyNum = iapItem.CN_BuyNum;
        // Returning this lets a new result be built and filled in one expression.
        return this;
    }
}
