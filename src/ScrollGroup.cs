/*
 * Snaps a horizontal ScrollRect to evenly spaced pages. ResetPos builds the list of normalized
 * stop positions, and PageTo or the end of a drag picks a target from it. Update then eases the
 * scroll position toward that target until the easing factor passes 1. While a drag is in
 * progress, Update leaves the position to the ScrollRect, and every frame it copies the current
 * position into a public field. Page changes are announced through the gun and skin page actions
 * on ActionMgr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollGroup : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IPointerClickHandler {
    private ScrollRect rect;

    [SerializeField]
    private List<float> posList;
    public float curHorizontalNormalizedPosition;
    private int curPageId = 0;

    private float targetHorizontal = 0f; //当前页的位置
    private bool isDrag = false;     //是否正在拖拽
    private bool isStopMove = false;
    public float smoothing = 4; //滑动速度
    /// <summary>
    /// Seconds since the current snap started; it is reset to 0 whenever a new target is chosen.
    /// </summary>
    private float startTime;
    public float sensitivity = 0.3f; //根据拖拽方向判断是否移动页数的灵敏度

    private float startDragHorizontal;

    private void Awake() {
        rect = GetComponent<ScrollRect>();
    }

    /// <summary>
    /// 根据元素数量初始化下标
    /// </summary>
    /// <param name="count"></param>
    public void ResetPos(int count) {
        //位置初始化
        if (posList == null) {
            posList = new List<float>();
        }
        posList.Clear();

        // For a count of 4, the loop adds 0, 1/3 and 2/3, and the final Add appends 1. With a
        // count of 1 the loop adds nothing and the list holds only 1.
        for (int i = 0; i < count - 1; i++) {
            posList.Add((float)i / (count - 1));
        }
        posList.Add(1);
    }

    private void OnEnable(){
        curPageId = 0;
        rect.horizontalNormalizedPosition = 0;
    }

    void Update() {
        if (isDrag == false && isStopMove == false) {
            startTime += Time.deltaTime;
            // t grows with elapsed time, and Lerp with t at or above 1 lands exactly on the
            // target. With smoothing 4 the snap completes after about 0.25 s, and movement then
            // stops.
            float t = startTime * smoothing;
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targetHorizontal, t);
            if (t > 1) {
                isStopMove = true;
            }
        }
        curHorizontalNormalizedPosition = rect.horizontalNormalizedPosition;
    }

    /// <summary>
    /// 跳转指定下标
    /// </summary>
    /// <param name="pageId"></param>
    public void PageTo(int pageId) {
        if (pageId < 0) { pageId = 0; } else if (pageId < posList.Count) {
            curPageId = pageId;
            this.targetHorizontal = posList[pageId];
            isDrag = false;
            isStopMove = false;
            startTime = 0;
            SetPageId(pageId);
        } else {
            Debugger.LogError("页码超出 " + posList.Count);
        }
    }

    /// <summary>
    /// 界面切换
    /// </summary>
    /// <param name="pageId"></param>
    private void SetPageId(int pageId) {
        // The actions fire only when the page actually changes. Both are null-checked because
        // either may have no subscribers.
        if (curPageId != pageId) {
            curPageId = pageId;
            if (ActionMgr.Instance.OnGunPageChangeAction != null) {
                ActionMgr.Instance.OnGunPageChangeAction(pageId);
            }
            if (ActionMgr.Instance.OnSkinPageChangeAction != null) {
                ActionMgr.Instance.OnSkinPageChangeAction(pageId);
            }
        }
    }

    //外部拖拽开始触发事件
    public void OnBeginDrag(PointerEventData eventData) {
        isDrag = true;
        startDragHorizontal = rect.horizontalNormalizedPosition;
    }

    //外部拖拽结束触发事件
    public void OnEndDrag(PointerEventData eventData) {
        float pos = rect.horizontalNormalizedPosition;
        // Pushes the release point further in the drag direction. A drag from 0.2 to 0.4 with
        // sensitivity 0.3 gives 0.46, which is then clamped to the 0 to 1 range.
        pos += ((pos - startDragHorizontal) * sensitivity);
        pos = pos < 1 ? pos : 1;
        pos = pos > 0 ? pos : 0;

        int pageIndex = 0;
        // The nearest stop wins. On a tie the lower index is kept, because only a strictly smaller
        // distance replaces the current best.
        float minDistance = Mathf.Abs( posList[pageIndex] - pos);
        for (int i = 0; i < posList.Count; i++) {
            float distance = Mathf.Abs(posList[i] - pos);
            if (distance < minDistance) {
                pageIndex = i;
                minDistance = distance;
            }
        }

        SetPageId(pageIndex);
        this.targetHorizontal = posList[pageIndex];
        isDrag = false;
        startTime = 0;
        isStopMove = false;
    }

    public void OnPointerClick(PointerEventData eventData) {
    }
}
