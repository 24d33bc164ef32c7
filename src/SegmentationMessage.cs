/*
 * Header for a group of skins, styled by how the skins are unlocked and by skin kind.
 * SetSegmentionMessage stores the group, picks a colour from colorArray and an icon and label for
 * the unlock method, and sets the body icon for the skin kind. It then shows the group's count
 * text. Refresh reads that count from the group again; it runs on enable and whenever the
 * skin-change action fires while the header is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class SegmentationMessage : MonoBehaviour {
    public Image leftBoundaryImage;
    public Image vedioIconImage;
    public Text descText;
    public Text getCount;
    public Image bodyIcon;
    public Image rightBoundaryImage;

    [Header("颜色区分")]
    public Color[] colorArray;
    [Header("类型区分——1")]
    public Sprite[] title_1_sprites;
    [Header("类型区分——2")]
    public Sprite[] title_2_sprites;

    /// <summary>
    /// Refresh reads the count string from this group, which SetSegmentionMessage assigns.
    /// </summary>
    private SkinItemGroup itemGroup;

    // Made inactive, the header is enabled only after SetSegmentionMessage; while shown, its count
    // follows every skin change.
    void OnEnable() {
        ActionMgr.Instance.OnChangeSkinRefreshAction += Refresh;
        Refresh();
    }

    void OnDisable() {
        ActionMgr.Instance.OnChangeSkinRefreshAction -= Refresh;
    }

    /// <summary>
    /// The cases index directly into the arrays, so colorArray needs at least three entries and
    /// each title sprite array needs two. A Gun skin keeps whatever body sprite was already
    /// assigned.
    /// </summary>
    public void SetSegmentionMessage(SkinBaseItem.SkinType  st,  SkinBaseItem.GetSkinType gt, SkinItemGroup group) {
        this.itemGroup = group;
        switch (gt)
        {
            case SkinBaseItem.GetSkinType.GoldBuy:
                SetColor(colorArray[0]);
                vedioIconImage.sprite = title_1_sprites[0];
                // A gold unlock shows its icon untinted, while a Boss unlock tints the icon with
                // the same colour as the rest of the header.
                vedioIconImage.color = Color.white;
                vedioIconImage.gameObject.SetActive(true);
                descText.text = "金币解锁";
                break;
            case SkinBaseItem.GetSkinType.PassLevel:
                SetColor(colorArray[1]);
                vedioIconImage.gameObject.SetActive(false);
                descText.text = "通关解锁";
                break;
            case SkinBaseItem.GetSkinType.Boss:
                SetColor(colorArray[2]);
                vedioIconImage.sprite = title_1_sprites[1];
                vedioIconImage.color = this.colorArray[2];
                vedioIconImage.gameObject.SetActive(true);
                descText.text = "领主解锁";
                break;
            default:
                break;
        }
        switch (st)
        {
            case SkinBaseItem.SkinType.PlayBody:
                bodyIcon.sprite = title_2_sprites[0];
                break;
            case SkinBaseItem.SkinType.Gun:
                break;
            case SkinBaseItem.SkinType.Trailing:
                bodyIcon.sprite = title_2_sprites[1];
                break;
            default:
                break;
        }
        // Resizes the body icon to fit the chosen sprite, so the two title sprites may differ in
        // size.
        bodyIcon.SetNativeSize();
        this.Refresh();
    }

    private void SetColor(Color bgColor) {
        this.leftBoundaryImage.color = bgColor;
        this.descText.color = bgColor;
        this.getCount.color = bgColor;
        this.bodyIcon.color = bgColor;
        this.rightBoundaryImage.color = bgColor;
    }

    public void Refresh() {
        this.getCount.text = this.itemGroup.GetSkinNumberStr();
    }
}
