/*
 * Records which of nine store purchase types the player owns, saved to PlayerPrefs as 0 or 1 per
 * type index. Purchases and checks arrive either by product id, matched against a store item's
 * normal or discount id and mapped through that item's id to a type, or directly by type. A
 * purchase writes all flags back at once, and some types also unlock others. LoadData or ResetData
 * must run before any other call, because the constructor leaves the array null.
 */
using UnityEngine;

public class OwnStore
{
    bool[] m_ownStoreArray;

    public OwnStore()
    {

    }
    public void LoadData()
    {
        m_ownStoreArray = new bool[9];
        for (int i = 0; i < m_ownStoreArray.Length; ++i)
        {
            // Keys run "OwnStoreType0" to "OwnStoreType8"; a missing key reads as 0, meaning not
            // owned.
            m_ownStoreArray[i] = PlayerPrefs.GetInt(string.Format("OwnStoreType{0}", i), 0) == 1 ? true : false;
        }    
    }

    public void SaveData()
    {
        for (int i = 0; i < m_ownStoreArray.Length; ++i)
        {
            PlayerPrefs.SetInt(string.Format("OwnStoreType{0}", i), m_ownStoreArray[i] ? 1 : 0);
        }    
    }

    public void ResetData()
    {
        m_ownStoreArray = new bool[9];
        for (int i = 0; i < m_ownStoreArray.Length; ++i)
        {
            m_ownStoreArray[i] = false;
        }    
    }

    public void BuyStoreItem(string productId)
    {
        // Find returns the first item whose normal or discount product id matches, or null when
        // none does.
        StoreDetailData detailData = DataManager.storeItemLoader.GetDataList().Find(x => x.productId == productId || x.discountProductId == productId);

        if (detailData == null)
        {
            Debug.LogError(string.Format("BuyStoreItem Fail. productId:{0}", productId));
            return;
        }

        // The item's id is cast straight to a type, so it must fall in 0–8 to pass the range check
        // below.
        BuyStoreItem((OwnStoreType)detailData.id);
    }

    public void BuyStoreItem(OwnStoreType type)
    {
        if (type < 0 || (int)type >= 9)
        {
            Debug.LogError(string.Format("BuyStoreItem Fail. type:{0}", type));
            return;
        }

        m_ownStoreArray[(int)type] = true;

        // A Gift purchase marks all nine types as owned.
        if (type == OwnStoreType.Gift)
        {
            // 黃金方塊 // 限購寶物箱
            for (int i = 0; i < m_ownStoreArray.Length; ++i)
            {
                m_ownStoreArray[i] = true;
            }
        }
        else if (type == OwnStoreType.HeroGift)
        {
            // A HeroGift purchase marks indexes 1 through 6 in addition to its own flag.
            for (int i = 1; i < 7; ++i)
            {
                m_ownStoreArray[i] = true;
            }
        }

        // Every purchase is written to PlayerPrefs immediately.
        SaveData();
    }

    public bool HasStoreItem(string productId)
    {
        StoreDetailData detailData = DataManager.storeItemLoader.GetDataList().Find(x => x.productId == productId || x.discountProductId == productId);

        if (detailData == null)
        {
            Debug.LogError(string.Format("HasStoreItem Fail. productId:{0}", productId));
            return false;
        }

        return HasStoreItem((OwnStoreType)detailData.id);
    }

    public bool HasStoreItem(OwnStoreType type)
    {
        if (type < 0 || (int)type >= 9)
        {
            Debug.LogError(string.Format("HasStoreItem Fail. type:{0}", type));
            return false;
        }

        return m_ownStoreArray[(int)type];
    }    
}
