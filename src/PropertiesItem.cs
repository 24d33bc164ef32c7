/*
 * A shop row for one upgradeable stat, chosen by type. Refresh reads the stat's current bonus
 * percentage and next upgrade price from PlayerDataMgr and shows them. It dims the row and freezes
 * its icon animation when the player's gold is below that price. A click hands the cached price to
 * CurrencyMgr.PayCurrency, and the payment callback raises the matching level, plays the upgrade
 * animation and effect, then calls Refresh so the row shows the next price. Refresh runs on every
 * enable, so price is set before the first click uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertiesItem : MonoBehaviour {
    public PropertiesType type;
    public Text propertiesNum;  //属性提升值
    public Text coinNum;        //道具价格
    public GameObject coinMaskGo;//当金币不足时的遮罩

    public Animation iconAni;   //道具图标的动画
    public Animation upGradeAni;//当被升级时的动画
    /// <summary>
    /// Cached by Refresh and reused by LevelUpClick; it stays 0 when type matches no case, and the
    /// gold check then always passes.
    /// </summary>
    private int price;          //道具价格
    private int level;          //道具当前等级

    // Use this for initialization
    void Start() {

    }
    private void OnEnable() {
        Refresh();
    }

    /// <summary>
    /// Each case sets level, the percentage label and the price; for example a bonus of 15 shows
    /// "+15%". The gold comparison and the animation switch below run for every type.
    /// </summary>
    public void Refresh() {
        switch (this.type) {
            case PropertiesType.ShootSpeed:
                 level = PlayerDataMgr.Instance.CurHealthLevel;
                this.propertiesNum.text = "+" + PlayerDataMgr.Instance.GetCurShootPercent().ToString() + "%";
                price = PlayerDataMgr.Instance.GetLevelUpShootSpeedNeedCoin();
                coinNum.text = price.ToString();
                break;
            case PropertiesType.Damage:
                level = PlayerDataMgr.Instance.CurDamageLevel;
                this.propertiesNum.text = "+" + PlayerDataMgr.Instance.GetCurDamagePercent().ToString() + "%";
                price =  PlayerDataMgr.Instance.GetLevelUpDamageNeedCoin();
                coinNum.text = price.ToString();
                break;
            case PropertiesType.CoinMultiplier:
                level = PlayerDataMgr.Instance.CurCoinLevel;
                this.propertiesNum.text = "+" + PlayerDataMgr.Instance.GetMultiplierPercent().ToString() + "%";
                price = PlayerDataMgr.Instance.GetLevelUpCoinMultiplierNeedCoin();
                coinNum.text = price.ToString();
                break;
            default:
                break;
        }

        //判断是否有足够的金币升级
        bool isGoldEnough;
        // Equal counts as enough: with 100 gold and a price of 100 the mask is hidden.
        if (CurrencyMgr.Instance.GetGold >= price)
            isGoldEnough = true;
        else
            isGoldEnough = false;
        //设置遮罩
        coinMaskGo.SetActive(!isGoldEnough);

        if (isGoldEnough == false)
        {
            // Rewinding the clip to 0 before stopping leaves the icon on its first frame rather
            // than wherever playback paused.
            iconAni["Upgrade_Animation_Fire"].time = 0;
            iconAni.Stop();
        }
        else
        {
            iconAni.Play();
            iconAni.CrossFade("Upgrade_Animation_Fire", 0.1f);
        }

    }

    /// <summary>
    /// Pays the price in gold; OnLevelUpPayResult levels up on success or shows the
    /// not-enough-coins hint.
    /// </summary>
    public void LevelUpClick() {
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, price, OnLevelUpPayResult);
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// CurrencyMgr calls this with the payment outcome. The level is raised only on success, and
    /// the Refresh that follows picks up the next price and re-checks the mask against the reduced
    /// gold.
    /// </summary>
    private void OnLevelUpPayResult(bool isSuccess) {
        if (isSuccess) {
            SoundSys.Instance.PlaySoundByType(SoundType.Button);
            switch (this.type) {
                case PropertiesType.ShootSpeed:
                    PlayerDataMgr.Instance.LevelUpHealthLevel();
                    break;
                case PropertiesType.Damage:
                    PlayerDataMgr.Instance.LevelUpDamageLevel();
                    break;
                case PropertiesType.CoinMultiplier:
                    PlayerDataMgr.Instance.LevelUpCoinMultiplier();
                    break;
                default:
                    break;
            }
            this.upGradeAni.CrossFade("up_grade_icon_ani", 0.1f);
            this.Refresh();
            //播放升级特效
            PlayerController.Instance.CreateUpGradeEffect();
        } else {
            ShowDynamicTextMgr.Instance.ShowHintText("金币不足");
        }
    }
}
