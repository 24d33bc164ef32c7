/*
 * Builds the paged gun list. Every gun is grouped by how it is obtained, each group becomes one
 * GunGroup page, and each page gets an indicator dot. After building, it scrolls to the page
 * holding the current gun, colors the dots and sets the gun panel preview. On later enables it
 * repeats the paging and listens for page-change events to recolor the dots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SkinBaseItem;

public class GunTotalGroup : MonoBehaviour
{
    public GameObject itemGroupGo;
    [Header("枪的ScrollGroup")]
    public ScrollGroup scrollGroup;
    [Header("页码容器")]
    public Transform selectGrounp;
    [Header("页码预设")]
    public GameObject selectPrefab;
    [Header("页码颜色")]
    public Color[] selectColors;
    /// <summary>
    /// Maps each acquisition type to its gun indexes in config order. A page's number is its
    /// position in the foreach over this dictionary.
    /// </summary>
    private Dictionary<GetSkinType, List<int>> dicGetType;
    public List<Image> selectImages = new List<Image>();
    private void Start()
    {
        CreateItemWithGetType();
    }

    private void CreateItemWithGetType()
    {
        dicGetType = new Dictionary<GetSkinType, List<int>>();
        int gunCount = SkinMgr.Instance.GetModeCount(SkinBaseItem.SkinType.Gun);
        for (int i = 0; i < gunCount; i++)
        {
            // Gun ids start at 1, so a count of 3 reads ids 1, 2 and 3.
            GunInfo gunInfo = SkinMgr.Instance.GetGunInfo(i + 1);
            if (!dicGetType.ContainsKey(gunInfo.getSkinType))
            {
                List<int> list = new List<int>();
                list.Add(gunInfo.index);
                dicGetType[gunInfo.getSkinType] = list;
            }
            else
            {
                dicGetType[gunInfo.getSkinType].Add(gunInfo.index);
            }
        }

        int count = 0;
        foreach (KeyValuePair<GetSkinType, List<int>> item in dicGetType)
        {
            GameObject group = InstantiateItemGo(itemGroupGo);
            // The running count is passed as this page's index.
            group.GetComponent<GunGroup>().CreateGunItem(item.Key, item.Value, count);
            count++;

            GameObject selectGo = Instantiate(selectPrefab, selectGrounp);
            selectGo.transform.localScale = Vector3.one;
            selectGo.SetActive(true);
            selectImages.Add(selectGo.GetComponent<Image>());
        }
        // Tells the scroll group the total number of pages built.
        scrollGroup.ResetPos(count);
        int id = GetCurPageId();
        scrollGroup.PageTo(id);
        OnPageChange(id);
        UIShowModeSys.Instance.SetGunPanelMode(SkinMgr.Instance.GetGunModeIndex);
    }

    private GameObject InstantiateItemGo(GameObject obj)
    {
        GameObject go = Instantiate(obj, transform);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    private void OnEnable()
    {
        ActionMgr.Instance.OnGunPageChangeAction += OnPageChange;
        // Unity runs OnEnable before Start on first activation. At that point selectImages is
        // still empty and the recolor loop does nothing. Start then builds the pages and repeats
        // this paging.
        int id = GetCurPageId();
        scrollGroup.PageTo(id);
        OnPageChange(id);
        UIShowModeSys.Instance.SetGunPanelMode(SkinMgr.Instance.GetGunModeIndex);
    }

    private void OnDisable()
    {
        ActionMgr.Instance.OnGunPageChangeAction -= OnPageChange;
    }

    private void OnPageChange(int id)
    {
        if (selectImages == null) return;
        for (int i = 0; i < selectImages.Count; i++)
        {
            // selectColors[1] marks the active page and selectColors[0] the others, so two colors
            // are needed.
            selectImages[i].color = i == id ? selectColors[1] : selectColors[0];
        }
    }

    /// <summary>
    /// 获得选中的引导ID
    /// </summary>
    private int GetCurPageId()
    {
        SkinDataId curSkinDataID = SkinMgr.Instance.GetCurSkinDataID;
        int id = ReturnId(SkinMgr.Instance.GetGunInfo(curSkinDataID.gunID).getSkinType);
        return id;
    }

    /// <summary>
    /// Only Boss maps to page 1. PassLevel and every other type fall through to page 0.
    /// </summary>
    private int ReturnId(SkinBaseItem.GetSkinType getType)
    {
        int id = 0;
        switch (getType)
        {
            case GetSkinType.GoldBuy:
                break;
            case GetSkinType.PassLevel:
                id = 0;
                break;
            case GetSkinType.Boss:
                id = 1;
                break;
            case GetSkinType.Vedio:
                break;
            case GetSkinType.Box:
                break;
            default:
                break;
        }
        return id;
    }
}
