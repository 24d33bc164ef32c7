/*
 * Seven-day sign-in dialog. On enable it loads the current week's rewards into the items, shows
 * the dialog and picks which buttons appear. If today's reward is unclaimed it shows the claim
 * buttons, with the double button only for gold or stamina rewards; otherwise it shows the exit
 * button and the finished marker. Claiming passes a multiplier of 1, or 2 after a successful
 * rewarded video, to the item for today, and the dialog then hides.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignInDlg : MonoBehaviour {
    public GameObject exitGo;
    public GameObject doubleGo;
    public GameObject normalGo;
    public GameObject overGo;

    public List<SignInItem> itemList;

    void OnEnable() {
        this.InitItem();
        this.GetComponent<DlgAction>().Show();
        bool isGetTodaySignBonus = TaskMgr.Instance.JudgeSignInCondition();

        int curNumber = TaskMgr.Instance.GetSignInNumber;
        // curNumber % 7 gives today's slot within the week; 9 sign-ins so far gives slot 2.
        bool isSpecial = itemList[curNumber % 7].info.awardType == AwardType.Gold || itemList[curNumber % 7].info.awardType == AwardType.Power;

        exitGo.SetActive(!isGetTodaySignBonus);
        overGo.SetActive(!isGetTodaySignBonus);
        normalGo.SetActive(isGetTodaySignBonus);
        doubleGo.SetActive(isGetTodaySignBonus && isSpecial);
    }

    private void InitItem() {
        int curNumber = TaskMgr.Instance.GetSignInNumber;
        for (int i = 0; i < itemList.Count; i++) {
            // (curNumber / 7) * 7 is the count at the start of the current week, so with 9
            // sign-ins the items receive infos 8 through 14.
            SignInInfo info = TaskMgr.Instance.GetSignInInfo((curNumber / 7) * 7 + i + 1);
            itemList[i].InitData(info, this, i + 1);
        }
    }

    public void Btn_OnExitClick() {
        this.GetComponent<DlgAction>().Hide(false);
    }

    public void Btn_OnGetAwardClick() {
        this.GetAward(1);
    }

    public void Btn_OnDoubleGetAwardClick() {
        SDKControl.Instance.ShowAd(AdType.VIDEO, "2", CallBack);
        SDKControl.Instance.DoStatistics((int)StatisticsMgr.StatisticsType.QianDao, "签到双倍");
    }

    private void CallBack(bool _isSuccess) {
        // Time scale is restored whether or not the video succeeded. Only a success counts toward
        // the video task and doubles the reward.
        Time.timeScale = 1;

        if (_isSuccess == false) {
            return;
        }
         TaskMgr.Instance.UpdateTask(TaskMgr.VedioTaskId);
        this.GetAward(2);
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <param name="multiple"></param>
    private void GetAward(int multiple) {
        int curNumber = TaskMgr.Instance.GetSignInNumber;
        for (int i = 0; i < itemList.Count; i++) {
            // info.index is 1-based while the sign-in count is 0-based, so the item with index 10
            // matches a count of 9.
            if (itemList[i].info.index - 1 == curNumber) {
                itemList[i].GetAwardClick(multiple);
            }
        }

        normalGo.SetActive(false);
        doubleGo.SetActive(false);
        exitGo.SetActive(true);
        overGo.SetActive(true);
        this.GetComponent<DlgAction>().Hide(false);
    }
}
