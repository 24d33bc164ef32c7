/*
 * Builds a fresh set of nine chests each time it is enabled, and one chest chosen at random holds
 * the top prize. Before the chests are built, SetAwardType picks the kind of top prize and its
 * skin id from the skins still locked for chests, and passes them to BoxDlg for display. The top
 * gold value comes from the highest level. Each BoxItem gets references to this group and the
 * dialog, so it can read heightestGoldAward and report its opening.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxGroup : MonoBehaviour {

    public GameObject itemGo;
    [HideInInspector]
    public int heightestGoldAward = 500; // 最高奖励的金币数量
    // 包含
    private List<GameObject> itemList;
    public BoxDlg _boxDlg;
    private AwardType _awardType = AwardType.Gold;
    private int indexId = 1;

    private void OnEnable () {
        // Integer division raises the top gold every three levels: level 7 gives 7 / 3 = 2, so 2 *
        // 50 + 50 = 150; levels 0 to 2 give 50.
        heightestGoldAward = GameMgr.Instance.HeightestLevel / 3 * 50 + 50;
        CreateBoxItem ();
    }

    // 作弊，作死
    private void Update () {
        // Each press of K adds nine keys.
        if (Input.GetKeyDown (KeyCode.K)) {
            CurrencyMgr.Instance.AddCurrency (CurrencyType.Key, 9);
        }
    }

    /// <summary>
    /// 创建宝箱元素
    /// </summary>
    public void CreateBoxItem () {
        if (itemList == null) {
            itemList = new List<GameObject> ();
        } else {
            // Old chests are destroyed before the list is cleared, so a repeated enable replaces
            // the nine chests rather than adding more.
            for (int i = itemList.Count - 1; i >= 0; i--) {
                Destroy (itemList[i]);
            }
        }
        itemList.Clear ();

        // The int overload excludes 9, so the top slot is 0 to 8, one of the nine chests.
        int heightestIndex = Random.Range (0, 9);
        // Has to run before the loop because it sets _awardType and indexId for the top chest.
        SetAwardType (ref indexId);
        for (int i = 0; i < 9; i++) {
            GameObject tempItem = Instantiate (itemGo, transform);
            tempItem.transform.localScale = Vector3.one;
            tempItem.transform.localEulerAngles = Vector3.zero;
            BoxItem itemCtr = tempItem.GetComponent<BoxItem>();
            itemCtr._boxGroup = this;
            itemCtr._boxDlg = _boxDlg;    
            if (heightestIndex == i) {
                itemCtr.InitData (true, _awardType, indexId);
            } else {
                // Ordinary chests always hold gold; their amount is rolled in BoxItem when they
                // open.
                itemCtr.InitData (false, AwardType.Gold);
            }
            tempItem.SetActive (true);
            // 添加到缓存列表
            itemList.Add (tempItem);
        }
    }

    /// <summary>
    /// 皮肤物品中，随机选取一个。
    /// </summary>
    /// <param name="skinIndex"></param>
    private void SetAwardType (ref int skinIndex) {
        // skinIndex starts at 1 and stays 1 whenever the award is gold.
        skinIndex = 1;
        // modeList
        List<int> modeList = SkinMgr.Instance.GetNotUnlockPlayMode (SkinBaseItem.GetSkinType.Box);
        // trailList
        List<int> trailingList = SkinMgr.Instance.GetNotUnlockTrailing (SkinBaseItem.GetSkinType.Box);
        if (modeList.Count <= 0 && trailingList.Count <= 0) {
            _awardType = AwardType.Gold;
        }
        // Range(0, 100) yields 0 to 99, so only 81 to 99 (19 in 100) give a trail; every other
        // roll gives gold.
        if (modeList.Count <= 0 && trailingList.Count > 0) {
            int tempDot = Random.Range (0, 100);
            if (tempDot > 80) {
                _awardType = AwardType.Trailing;
                skinIndex = trailingList[Random.Range (0, trailingList.Count)];
            } else {
                _awardType = AwardType.Gold;
            }
        }
        if (modeList.Count > 0 && trailingList.Count <= 0) {
            int tempDot = Random.Range (0, 100);
            if (tempDot > 80) {
                _awardType = AwardType.PlayMode;
                skinIndex = modeList[Random.Range (0, modeList.Count)];
            } else {
                _awardType = AwardType.Gold;
            }
        }
        // With both lists non-empty: 71 to 99 (29 in 100) gives a body model, 21 to 70 (50 in 100)
        // a trail, and 0 to 20 (21 in 100) gold.
        if (modeList.Count > 0 && trailingList.Count > 0) {
            int tempDot = Random.Range (0, 100);
            if (tempDot > 70) {
                _awardType = AwardType.PlayMode;
                skinIndex = modeList[Random.Range (0, modeList.Count)];
            } else if(tempDot > 20) {
                _awardType = AwardType.Trailing;
                skinIndex = trailingList[Random.Range (0, trailingList.Count)] ;
            } else {
                _awardType = AwardType.Gold;
            }
        }
        // 传递数据并设置高级物品的类型
        _boxDlg.HeightestAwardCtr (skinIndex, _awardType, heightestGoldAward);
    }
}
