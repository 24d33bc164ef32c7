/*
 * Builds and switches the skin shop's pages. On Start it creates, for the body and trail
 * categories, one SkinItemGroup page for each unlock method found in SkinMgr, each with a
 * SegmentationMessage header, and stores them in dicGroup by category. ChangeSkinType shows only
 * the chosen category's pages, scrolls to the page holding the equipped skin, and hands that page
 * to the unlock button. Later scroll events arrive through OnSkinPageChangeAction in OnPageChange,
 * which also colours the page dots. dicGroup is null until Start, so Refresh and ChangeSkinType
 * depend on Start having run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大类型的皮肤类型,比如角色，拖尾……
/// </summary>
public class SkinTotalGroup : MonoBehaviour
{
    //值台、物理图标控制预设
    public GameObject segmentationGo;
    /// <summary>
    /// Prefab copied once per page; it must carry a SkinItemGroup.
    /// </summary>
    public GameObject itemGroupGo;
    public GameObject unlockGo;
    [Header("页码容器")]
    public Transform selectGrounp;
    [Header("页码预设")]
    public GameObject selectPrefab;
    /// <summary>
    /// selectColors[0] colours the inactive page dots and selectColors[1] colours the current one.
    /// </summary>
    [Header("页码颜色")]
    public Color[] selectColors;
    /// <summary>
    /// Maps each category to its pages in creation order. Pages are looked up by index when a page
    /// changes.
    /// </summary>
    private Dictionary<SkinBaseItem.SkinType, List<GameObject>> dicGroup;
    //显示条目
    private SkinBaseItem.SkinType curSkinType = SkinBaseItem.SkinType.PlayBody;
    //解锁按钮
    [Header("随机按钮的控制")]
    public UnlockBtn unLockBtn;

    /// <summary>
    /// One Image per page dot, filled by CreateSelectGroup and recoloured by OnPageChange.
    /// </summary>
    public List<Image> selectImages = new List<Image>();

    [Header("皮肤的ScrollGroup")]
    public ScrollGroup scrollGroup;

    //private
    private void OnEnable()
    {
        // The first OnEnable runs before Start, while dicGroup is still null. Later enables return
        // to the body category. The refresh broadcast is guarded because no tile may be listening
        // yet.
        ActionMgr.Instance.OnSkinPageChangeAction += OnPageChange;
        if(dicGroup!=null)
        {
            ChangeSkinType(SkinBaseItem.SkinType.PlayBody);
        }
        if (ActionMgr.Instance.OnChangeSkinRefreshAction != null)
        {
            ActionMgr.Instance.OnChangeSkinRefreshAction();
        }
    }

    private void OnDisable()
    {
        ActionMgr.Instance.OnSkinPageChangeAction -= OnPageChange;
    }

    private void Start()
    {
        CreateAllSKinGroup();
    }

    //下面的思路是将item的父级，自节点，进行操作
    public void CreateAllSKinGroup()
    {
        // Only the body and trail categories get pages. ResetSelect runs after both are built
        // because it reads dicGroup.
        dicGroup = new Dictionary<SkinBaseItem.SkinType, List<GameObject>>();
        CreateItemWithGetType(SkinBaseItem.SkinType.PlayBody);
        CreateItemWithGetType(SkinBaseItem.SkinType.Trailing);
        //页码按钮
        ResetSelect();
        ChangeSkinType(SkinBaseItem.SkinType.PlayBody);
    }

    //根据类型创建group
    private void CreateItemWithGetType(SkinBaseItem.SkinType _skinType)
    {
        //先创建group，使用解锁获取方式的分类，创建按解锁方式的group，其中的id个数列表
        List<SkinBaseItem.GetSkinType> itemList = new List<SkinBaseItem.GetSkinType>();
        Dictionary<SkinBaseItem.GetSkinType, List<int>> itemDic = new Dictionary<SkinBaseItem.GetSkinType, List<int>>();
        // Info ids run from 1 to modeCount. Each info's index is appended under its unlock method.
        // For example, indexes 1 to 5 of types GoldBuy, GoldBuy, Vedio, GoldBuy, Boss give GoldBuy
        // [1,2,4], Vedio [3] and Boss [5], which makes three pages.
        int modeCount = SkinMgr.Instance.GetModeCount(_skinType);
        //先获取需要创建的组，并且按解锁类型区分
        switch (_skinType)
        {
            case SkinBaseItem.SkinType.PlayBody:
                for (int i = 0; i < modeCount; i++)
                {
                    PlayerModeInfo playModeInfo = SkinMgr.Instance.GetPlayModeInfo(i + 1);
                    if (!itemDic.ContainsKey(playModeInfo.getSkinType))
                    {
                        List<int> tempList = new List<int>();
                        tempList.Add(playModeInfo.index);
                        itemDic[playModeInfo.getSkinType] = tempList;
                    }
                    else
                    {
                        itemDic[playModeInfo.getSkinType].Add(playModeInfo.index);
                    }
                }
                break;
            case SkinBaseItem.SkinType.Gun:
                for (int i = 0; i < modeCount; i++)
                {
                    GunInfo gunInfo = SkinMgr.Instance.GetGunInfo(i + 1);
                    if (!itemDic.ContainsKey(gunInfo.getSkinType))
                    {
                        List<int> tempList = new List<int>();
                        tempList.Add(gunInfo.index);
                        itemDic[gunInfo.getSkinType] = tempList;
                    }
                    else
                    {
                        itemDic[gunInfo.getSkinType].Add(gunInfo.index);
                    }
                }
                break;
            case SkinBaseItem.SkinType.Trailing:
                for (int i = 0; i < modeCount; i++)
                {
                    TrailInfo trailInfo = SkinMgr.Instance.GetTrailingInfo(i + 1);
                    if (!itemDic.ContainsKey(trailInfo.getSkinType))
                    {
                        List<int> tempList = new List<int>();
                        tempList.Add(trailInfo.index);
                        itemDic[trailInfo.getSkinType] = tempList;
                    }
                    else
                    {
                        itemDic[trailInfo.getSkinType].Add(trailInfo.index);
                    }
                }
                break;
            default:
                break;
        }
        List<GameObject> gameObjectList = new List<GameObject>();
        //创建每个group
        foreach (KeyValuePair<SkinBaseItem.GetSkinType, List<int>> pair in itemDic)
        {
            // Each unlock method becomes one page. The group builds its tiles first; the header is
            // then created as its child and given a reference back to the group.
            GameObject tempGM = InstantiateItemGo(itemGroupGo);
            tempGM.GetComponent<SkinItemGroup>().CreateItem(pair.Key, _skinType, pair.Value);
            // The group's header sits inside it, so it shows and hides with its page.
            GameObject header = Instantiate<GameObject>(segmentationGo, tempGM.transform);
            header.GetComponent<SegmentationMessage>().SetSegmentionMessage(_skinType, pair.Key, tempGM.GetComponent<SkinItemGroup>());
            header.SetActive(true);
            gameObjectList.Add(tempGM);
        }
        //保存
        dicGroup[_skinType] = gameObjectList;
    }

    //实例化，显示状态
    private GameObject InstantiateItemGo(GameObject obj)
    {
        // Parents the copy under this object and forces unit scale and the active state on it.
        GameObject go = Instantiate<GameObject>(obj, transform);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// 刷新数据显示
    /// </summary>
    public void Refresh()
    {
        // Only the current category's pages stay active; every page of the other categories is
        // hidden.
        foreach (KeyValuePair<SkinBaseItem.SkinType, List<GameObject>> pair in dicGroup)
        {
            if (pair.Key == curSkinType)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    pair.Value[i].SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    pair.Value[i].SetActive(false);
                }
            }
        }
    }

    //刷新滚动条
    private void ResetSelect()
    {
        // The dot count comes from the body pages only, and scrollGroup is reset to that many
        // pages. The trail pages use the same dots.
        int count = dicGroup[SkinBaseItem.SkinType.PlayBody].Count;
        if (selectImages == null)
        {
            selectImages = new List<Image>();
        }
        selectImages.Clear();
        for (int i = 0; i < count; i++)
        {
            CreateSelectGroup();
        }
        scrollGroup.ResetPos(count);
    }

    //构建选择页
    private void CreateSelectGroup()
    {
        GameObject tempGo = Instantiate<GameObject>(selectPrefab, selectGrounp);
        tempGo.transform.localScale = Vector3.one;
        tempGo.SetActive(true);
        selectImages.Add(tempGo.GetComponent<Image>());
    }

    //页面回调，选择显示
    private void OnPageChange(int id)
    {
        //解锁按钮的事件添加
        unLockBtn.SetSkinType(dicGroup[curSkinType][id].GetComponent<SkinItemGroup>());
        //切换页码数
        if (selectImages == null)
        {
            return;
        }
        // The unlock button has already been pointed at page id of the current category, so id
        // must be within that category's page count. Dot id gets selectColors[1] and all other
        // dots get [0]; for example, id 2 of 4 dots colours only the third dot.
        for (int i = 0; i < selectImages.Count; i++)
        {
            selectImages[i].color = i == id ? selectColors[1] : selectColors[0];
        }
    }

    /// <summary>
    /// 改变显示类型
    /// </summary>
    public void ChangeSkinType(SkinBaseItem.SkinType _skinType)
    {
        // The order matters: the category is set before Refresh toggles the pages, and
        // GetCurPageId then reads the equipped skin to choose the page.
        this.curSkinType = _skinType;
        Refresh();
        //解锁后调到当前的页码，根据类型
        int id = GetCurPageId(curSkinType);
        scrollGroup.PageTo(id);
        // OnPageChange is called directly, so the unlock button and the dots follow the chosen
        // page together with the scroll.
        OnPageChange(id);

        // The broadcast redraws the tiles that Refresh has just made active.
        if (ActionMgr.Instance.OnChangeSkinRefreshAction != null)
        {
            ActionMgr.Instance.OnChangeSkinRefreshAction();
        }
    }

    private void CaculateHeight()
    {
        // Sums the heights of the current category's pages and centres the content by moving it
        // down by half that sum. For example, pages of 615 and 205 give a height of 820 and a y
        // position of -410.
        float height = 0;
        foreach (KeyValuePair<SkinBaseItem.SkinType, List<GameObject>> pair in dicGroup)
        {
            if (pair.Key == curSkinType)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    height += pair.Value[i].transform.GetComponent<RectTransform>().sizeDelta.y;
                }
            }
        }
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, height);
        transform.localPosition = new Vector2(0, -height / 2);
    }

    /// <summary>
    /// 取得当前页码
    /// </summary>
    /// <returns></returns>
    private int GetCurPageId(SkinBaseItem.SkinType _skinType)
    {
        int id = 0;
        // The page is chosen from the unlock method of the equipped body or trail. For guns the
        // page stays 0.
        SkinDataId dataId = SkinMgr.Instance.GetCurSkinDataID;
        switch (_skinType)
        {
            case SkinBaseItem.SkinType.PlayBody:
                //获取类型，将类型转到对应管理器的数组里面，根据界面确定，当前是否满足解锁条件，跳转页面
                id = ReturnId(SkinMgr.Instance.GetPlayModeInfo(dataId.playBodyID).getSkinType);
                break;
            case SkinBaseItem.SkinType.Gun:
                break;
            case SkinBaseItem.SkinType.Trailing:
                id = ReturnId(SkinMgr.Instance.GetTrailingInfo(dataId.trailingID).getSkinType);
                break;
            default:
                break;
        }
        return id;
    }

    private int ReturnId(SkinBaseItem.GetSkinType getType)
    {
        // Each unlock method has a fixed page number: GoldBuy 0, Vedio 1, Box 2, Boss 3. PassLevel
        // and any other value fall back to 0. These numbers assume the pages of a category were
        // created in that order.
        int id = 0;
        switch (getType)
        {
            case SkinBaseItem.GetSkinType.GoldBuy:
                id = 0;
                break;
            case SkinBaseItem.GetSkinType.PassLevel:
                break;
            case SkinBaseItem.GetSkinType.Boss:
                id = 3;
                break;
            case SkinBaseItem.GetSkinType.Vedio:
                id = 1;
                break;
            case SkinBaseItem.GetSkinType.Box:
                id = 2;
                break;
            default:
                break;
        }
        return id;
    }
}
