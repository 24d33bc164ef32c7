/*
 * One page of skin tiles that share a category and an unlock method. CreateItem instantiates a
 * SkinItem for each matching id and sizes the page as a three-column grid. GetNotUnlockList and
 * GetSkinNumberStr report progress from SkinMgr ownership. RandomBuySkin charges gold through
 * CurrencyMgr; on success a coroutine blocks input, flashes the locked tiles in turn, then unlocks
 * and applies the tile it stops on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤每个组
/// </summary>
public class SkinItemGroup : MonoBehaviour
{
    /// <summary>
    /// Item的预设
    /// </summary>
    public GameObject itemGo;

    /// <summary>
    /// 获取方式
    /// </summary>
    public SkinBaseItem.GetSkinType itemGetType;
    /// <summary>
    /// 类型
    /// </summary>
    public SkinBaseItem.SkinType itemSkinType;
    /// <summary>
    /// 保存所有的Item
    /// </summary>
    public List<GameObject> itemList;
    /// <summary>
    /// Index into the locked list of the next tile to flash. It is kept between lotteries, so each
    /// run continues from where the last one stopped.
    /// </summary>
    private int curItemId;
    /// <summary>
    /// 随机次数
    /// </summary>
    private int twinkleNumber = 30;
    /// <summary>
    /// 随机点亮的速度
    /// </summary>
    private float itemInterval = 0.07f;

    /// <summary>
    /// 创建组
    /// </summary>
    public void CreateItem(SkinBaseItem.GetSkinType gst,SkinBaseItem.SkinType st, List<int> listId)
    {
        itemGetType = gst;
        itemSkinType = st;
        if (itemList == null)
        {
            itemList = new List<GameObject>();
        }
        itemList.Clear();
        // Counts the ids of this category that have this unlock method, looking up info ids from
        // 1. listId must hold at least that many ids; SkinTotalGroup builds it with the same
        // filter.
        int modeCount = SkinMgr.Instance.GetModeCount(itemSkinType);
        int tempCount = 0;
        //生成每个item
        switch (itemSkinType)
        {
            case SkinBaseItem.SkinType.PlayBody:
                for (int i = 0; i < modeCount; i++)
                {
                    if (SkinMgr.Instance.GetPlayModeInfo(i + 1).getSkinType == itemGetType)
                    {
                        tempCount++;
                    }
                }
                break;
            case SkinBaseItem.SkinType.Gun:
                for (int i = 0; i < modeCount; i++)
                {
                    if (SkinMgr.Instance.GetGunInfo(i + 1).getSkinType == itemGetType)
                    {
                        tempCount++;
                    }
                }
                break;
            case SkinBaseItem.SkinType.Trailing:
                for (int i = 0; i < modeCount; i++)
                {
                    if (SkinMgr.Instance.GetTrailingInfo(i + 1).getSkinType == itemGetType)
                    {
                        tempCount++;
                    }
                }
                break;
            default:
                break;
        }
        for (int i = 0; i < tempCount; i++)
        {
            GameObject obj = Instantiate<GameObject>(itemGo, transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = Vector3.zero;
            SkinItem item = obj.GetComponent<SkinItem>();
            item.InitData(itemGetType, itemSkinType, listId[i]);
            item._skinItemGroup = this;
            obj.SetActive(true);
            itemList.Add(obj);
        }

        // The height grows by 205 for each row of three. For example, 7 tiles give (6/3+1)*205 =
        // 615. Zero tiles still give 205, because -1/3 truncates to 0.
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(720, ((tempCount - 1) / 3 + 1) * 205);
    }


    /// <summary>
    /// 随机选中一个没有被占有的皮肤
    /// </summary>
    public void RandomBuySkin(int goldNumber)
    {
        //没有未解锁的，提前退出
        if (GetNotUnlockList().Count == 0)
        {
            // No gold is charged when nothing is left to unlock.
            return;
        }
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, goldNumber, PayCallBack);
    }

    IEnumerator RandomSkinCorotinue()
    {
        //屏蔽游戏点击
        MaskDynamicMgr.Instance.SetEventMaskActive(true);
        // Waits one frame after turning on the input mask before reading which tiles are locked.
        yield return null;
        List<GameObject> notUnlockList = GetNotUnlockList();
        int tempId = UnityEngine.Random.Range(0, notUnlockList.Count);
        // With one or no locked tile there is nothing to animate, so a single step is taken. This
        // sets the field itself, so later lotteries on this group also use zero.
        if (notUnlockList.Count <= 1)
        {
            twinkleNumber = 0;
            tempId = 0;
        }
        // Runs twinkleNumber + tempId + 1 steps, each lighting the next locked tile and wrapping
        // back to 0. Example: 4 locked tiles, curItemId 0 and tempId 2 give 33 steps lighting
        // 0,1,2,3,0 and so on. The last step lights 32 mod 4 = 0, after about 2.3 s at 0.07 s per
        // step.
        for (int i = 0; i < twinkleNumber + tempId + 1; i++)
        {
            //判定上次点亮的Item是否超出未解锁列表，不然会数组越界
            if (curItemId >= notUnlockList.Count)
            {
                curItemId = 0;
            }
            notUnlockList[curItemId].GetComponent<SkinItem>().RandomItem(itemInterval);
            yield return new WaitForSeconds(itemInterval);
            curItemId++;
        }
        //获取当前的item
        SkinItem item = notUnlockList[curItemId - 1].GetComponent<SkinItem>();
        //解锁当前的Item
        SkinMgr.Instance.AddSkin(item.indexID, itemSkinType);
        // The tile lit last, at curItemId - 1, has just been unlocked through AddSkin.
        // RandomSelect then applies it and broadcasts the refresh.
        item.RandomSelect();
        //解除屏蔽
        MaskDynamicMgr.Instance.SetEventMaskActive(false);
    }

    public string GetSkinNumberStr()
    {
        // Shows owned tiles over total tiles. For example, 9 tiles with 3 still locked give "6/9".
        return (itemList.Count - GetNotUnlockList().Count) + "/" + itemList.Count;
    }

    #region helpEvent
    public List<GameObject> GetNotUnlockList()
    {
        List<GameObject> templist = new List<GameObject>();
        for (int i = 0; i < itemList.Count; i++)
        {
            // Ownership is asked of SkinMgr on every call, so the list includes unlocks made after
            // the tiles were built.
            if (!SkinMgr.Instance.JudgeSkinSwitch(itemList[i].GetComponent<SkinItem>().indexID, itemSkinType))
            {
                templist.Add(itemList[i]);
            }
        }
        return templist;
    }
    #endregion
    #region callback
    private void PayCallBack(bool isSuccess)
    {
        if (isSuccess)
        {
            // The lottery starts only after the payment succeeds. A failed payment shows a
            // not-enough-gold hint instead.
            StartCoroutine(RandomSkinCorotinue());
        }
        else
        {
            ShowDynamicTextMgr.Instance.ShowHintText("金币不足");
        }
    }
    #endregion
}
