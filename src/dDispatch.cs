/*
 * Runs a dispatch screen where the player moves cats of four regular kinds from a waiting pool
 * into a dispatch group and may pick one owned special cat as a bonus. OnEnable takes a private
 * copy of the waiting counts and builds the list of selectable bonuses. Each plus, minus or arrow
 * press changes those counts or the list position and then calls OnCalc, which recomputes time,
 * charm and acquire from the CharacterData tables and refreshes the labels. OnDispatch sends the
 * latest computed values to GameManager, first rolling an optional random-return event.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Holds one dispatch session; every counter and list below is rebuilt each time the object is
/// enabled.
/// </summary>
public class dDispatch : MonoBehaviour {

    /// <summary>
    /// Set in OnPlusDispatch to the dispatched count of the kind just raised; it is not reset on
    /// enable or lowered by minus presses.
    /// </summary>
    public int tutorialCount;
    /// <summary>
    /// Also used as the "no bonus" marker in selectBonusNum and owendWaitBonusList, and as the
    /// exclusive upper bound when scanning special cat kinds.
    /// </summary>
    private int maxCount; //待機両方には入らないようにする(待機人数)
    /// <summary>
    /// Either maxCount (no bonus) or a kind index of 4 or more taken from owendWaitBonusList;
    /// OnDispatch reads it when it builds the result.
    /// </summary>
    private int selectBonusNum; //ボーナスの番号
    /// <summary>
    /// Total cats dispatched across the four regular kinds, kept in step by the plus and minus
    /// handlers; OnDispatch uses it to size the random-return event.
    /// </summary>
    private int charaSum = 0; //派遣する総数


    /// <summary>
    /// Indexed by regular kind 0 to 3, so it always has four slots.
    /// </summary>
    private int[] tempDispatchCharas; //一時派遣キャラ数
    /// <summary>
    /// Indexed by kind over all kinds; a special kind (4 and up) counts as owned when its entry is
    /// exactly 1.
    /// </summary>
    private int[] tempWaitCount;      //一時待機キャラ数

    /// <summary>
    /// Slot 0 is always maxCount, so listNum 0 means no bonus; the later slots hold owned special
    /// kinds in ascending order.
    /// </summary>
    [SerializeField]
    private List<int> owendWaitBonusList;
    /// <summary>
    /// Position in owendWaitBonusList, moved by the arrow buttons; only the arrow visibility keeps
    /// it within the list.
    /// </summary>
    private int listNum;

    //※ネコ待機数
    [SerializeField]
    private UILabel[] waitCountLabel;
    //※派遣ネコ待機数
    [SerializeField]
    private UILabel[] dispaCountLabel;
    //※レベルラベル
    [SerializeField]
    private UISprite[] levelLabel;
    //※ネコ未所持表示
    [SerializeField]
    private GameObject[] waitLock;
    /// <summary>
    /// Hidden together with waitLock for each kind whose level is above zero.
    /// </summary>
    [SerializeField]
    private GameObject[] selectLock;

    //※ネコ画像
    [SerializeField]
    private UISprite bonusSP;
    //※ネコ画像
    [SerializeField]
    private UISprite bonusNameSP;
    //※ネコ名
    [SerializeField]
    private UILabel bonusName;
    //※能力ステータス
    [SerializeField]
    private UILabel bonusInfo;
    //※能力テキスト
    [SerializeField]
    private UILabel bonusLabel;

    //※出発時間のシークレット保持変数
    [SerializeField]
    private int time;
    //※魅力値のシークレット保持変数
    [SerializeField]
    private int charm;

    //※取得猫缶数のシークレット保持変数
    [SerializeField]
    private int acquire;

    //※所持時間のシークレット保持変数
    [SerializeField]
    private int bonusTime;
    //※所持魅力値のシークレット保持変数
    [SerializeField]
    private int bonusCharm;

    //※時間表記ラベル

    [SerializeField]
    private UILabel timeLabel;
    //※魅力値表記ラベル
    [SerializeField]
    private UILabel charmLabel;


    /// <summary>
    /// Shown only when listNum is above 0, so it cannot step before the no-bonus slot.
    /// </summary>
    [SerializeField]
    private GameObject leftBtn;
    /// <summary>
    /// Shown only while listNum is not on the last list entry.
    /// </summary>
    [SerializeField]
    private GameObject rightBtn;

    /// <summary>
    /// OnEnabled is called on it at the end of both OnEnable and OnCalc.
    /// </summary>
    [SerializeField]
    private UIButton dispaBtn;
    /// <summary>
    /// Enabled only while the computed time is positive, so the dispatch press area stays off for
    /// empty dispatches.
    /// </summary>
    [SerializeField]
    private BoxCollider dispaBox;

    //※時間テキスト
    private string timeText = "{0:d2}：{1:d2}：{2:d2}";

    //※情報テキスト
    private string infoText = "Lv.{0}\nみりょく：{1}\n時間：{2}分";

    /// <summary>
    /// Unity runs Awake before OnEnable, so maxCount is ready when OnEnable uses it as the no-bonus
    /// marker.
    /// </summary>
    void Awake()
    {
        maxCount = GameManager.Instance.getMaxCharaCount();
    }

    //※管理しているシークレット保持変数の初期化
    void OnEnable()
    {
        // Starting on maxCount means no special cat is selected until an arrow is pressed.
        selectBonusNum = maxCount; //ボーナスなし
        time = 0;
        charm = 0;
        acquire = 0;
        bonusTime = 0;
        bonusCharm = 0;
        // The waiting counts are taken as a cloned array, so presses on this screen change only
        // the local copy until OnDispatch reports the result.
        charaSum = 0;
        //※派遣ネコ値の初期化
        tempDispatchCharas = new int[4];
        //※一時待機ネコ数配列をゲームマネージャから貰う
        tempWaitCount = (int[])GameManager.Instance.getWaitCharaCount().Clone();
        //※ボーナス計算を代入
        timeLabel.text = string.Format(timeText, 0, 0, 0);
        // charm was just reset, so both labels start at zero.
        charmLabel.text = charm.ToString();
        //※ボーナスなしで初期化
        NotSetBonus();
        // Rebuilding the list on every enable picks up special cats gained since the last visit.
        listNum = 0;
        owendWaitBonusList.Clear();
        // The no-bonus marker goes first so the arrows can always return to "no special cat".
        owendWaitBonusList.Add(maxCount);
        // Only kinds 4 up to maxCount - 1 are candidates; kinds 0 to 3 are the regular
        // dispatchable cats.
        for (int i = 4; i < maxCount; i++)
        {
            if (tempWaitCount[i] == 1)
            {
                owendWaitBonusList.Add(i);
            }
        }

        // With only the no-bonus entry there is nothing to cycle through, so both arrows are
        // hidden; otherwise only the right arrow is shown because listNum starts at 0.
        if (owendWaitBonusList.Count > 1)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(true);
        }else
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
        }

        //※キャラテーブル
        //※ネコレベルが1以上なら
        for (int i = 0; i < waitLock.Length; i++)
        {
            // A level of 0 means the kind is not owned; its labels are left as they are and its
            // lock objects stay in place.
            int lv = GameManager.Instance.getCharaLv(i);
            if (lv != 0)
            {
                //※待機数ラベルテキストを変更
                waitCountLabel[i].text = string.Format("{0:d3}", tempWaitCount[i]);
                //※派遣ネコの待機数ラベルテキストを変更
                dispaCountLabel[i].text = "0";
                //※レベルをテキストに反映
                levelLabel[i].spriteName = "level_" + lv;
                //※ロック表示オフ
                waitLock[i].SetActive(false);
                // Unlocking the select row is what makes the kind usable with the plus and minus
                // buttons.
                selectLock[i].SetActive(false);
            }

        }


    
        //※派遣ボタンのボックスオフ
        dispaBox.enabled = false;
        //※派遣ボタンのクリック禁止
        dispaBtn.OnEnabled();
    }
    //※-----------------------------------

    //※ボーナスなし
    private void NotSetBonus()
    {
        //※時間は派遣ネコ全員の時間を合計する
        time = CharacterData.time[0, GameManager.Instance.getCharaLv(0)] * tempDispatchCharas[0];
        // Each term is the table time for the kind at its current level times the dispatched
        // count; for example, a row value of 600 with 2 cats adds 1200.
        time += CharacterData.time[1, GameManager.Instance.getCharaLv(1)] * tempDispatchCharas[1];
        time += CharacterData.time[2, GameManager.Instance.getCharaLv(2)] * tempDispatchCharas[2];
        time += CharacterData.time[3, GameManager.Instance.getCharaLv(3)] * tempDispatchCharas[3];
        //※魅力値は派遣ネコ全員を合計する
        charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0)] * tempDispatchCharas[0];
        // Charm is summed the same way: row value at the kind's level times that kind's dispatched
        // count.
        charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
        charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
        charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

        //※NoImageに変更
        bonusNameSP.gameObject.SetActive(false);
        // These placeholders replace any special cat image and texts left from an earlier
        // selection.
        bonusSP.spriteName = "icon";
        bonusName.text = "NoName";
        bonusInfo.text = "\n特殊ねこを選択しよう！";
        // Leaves the skill text empty of data while no special cat is chosen.
        bonusLabel.text = "NoData";

        // Bonus values are zeroed so nothing from an earlier selection carries over.
        bonusTime = 0;
        // The reward below is floor(charm * 0.2 * (1 + ward/100)); for example charm 100 with ward
        // percent 50 gives 30.
        bonusCharm = 0;

        //※獲得猫缶はボーナスなし計算をする
        acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

    }
    //※-----------------------------------

    #region[Btn]

    public void LeftBonus()
    {
        // No range check here; the left arrow is hidden at index 0, so a press never reaches -1
        // through the UI.
        listNum--;
        // OnCalc reads the new list entry and recomputes all totals for it.
        OnCalc();
    }

    public void RightBonus()
    {
        // Likewise relies on the right arrow being hidden on the last entry.
        listNum++;
        OnCalc();
    }

    //※派遣ネコ1+ボタン
    public void CharaPlus1()
    {
        // Each button pair passes its regular kind index 0 to 3, which addresses tempWaitCount,
        // tempDispatchCharas and the per-kind labels.
        OnPlusDispatch(0);
    }
    //※派遣ネコ1-ボタン
    public void CharaMinus1()
    {
        OnMinusDispatch(0);
    }
    //※派遣ネコ2+
    public void CharaPlus2()
    {
        OnPlusDispatch(1);
    }
    //※派遣ネコ2-
    public void CharaMinus2()
    {
        OnMinusDispatch(1);
    }
    //※派遣ネコ3+
    public void CharaPlus3()
    {
        OnPlusDispatch(2);
    }
    //※派遣ネコ3-
    public void CharaMinus3()
    {
        OnMinusDispatch(2);
    }
    //※派遣ネコ4+
    public void CharaPlus4()
    {
        OnPlusDispatch(3);
    }
    //※派遣ネコ4-
    public void CharaMinus4()
    {
        OnMinusDispatch(3);
    }

    #endregion

    //※派遣数+したときのメソッド
    void OnPlusDispatch(int num)
    {
        //※待機ネコがいない場合は何もしない
        if (tempWaitCount[num] == 0) { return; }
        // The button sound plays only for presses that actually move a cat.
        GameManager.Instance.BtnSE();
        // One cat moves from waiting to dispatched, so the total grows by one while the two arrays
        // stay in balance.
        charaSum++;
        //※一時待機ネコ値を減らす
        tempWaitCount[num]--;
        //※派遣ネコを増やす
        tempDispatchCharas[num]++;
        //※操作説明
        tutorialCount = tempDispatchCharas[num];
        //※待機ネコ数ラベルを反映
        waitCountLabel[num].text = string.Format("{0:d3}", tempWaitCount[num]);
        //※派遣ネコ数ラベルを反映
        dispaCountLabel[num].text = tempDispatchCharas[num].ToString();
        // Totals depend on the dispatched counts, so every change is followed by a full
        // recalculation.
        OnCalc();
    }
    //※派遣数-したときのメソッド
    void OnMinusDispatch(int num)
    {
        //※派遣ネコがいない場合は何もしない
        if (tempDispatchCharas[num] == 0) { return; }
        // The guard above stops the dispatched count from going below zero, so the sound and
        // changes happen only for real moves.
        GameManager.Instance.BtnSE();
        // Mirrors OnPlusDispatch, keeping charaSum equal to the sum of tempDispatchCharas.
        charaSum--;
        //※一時待機ネコ値を増やす
        tempWaitCount[num]++;
        //※派遣ネコを減らす
        tempDispatchCharas[num]--;
        //※待機ネコ数ラベルを反映
        waitCountLabel[num].text = string.Format("{0:d3}", tempWaitCount[num]);
        //※派遣ネコ数ラベルを反映
        dispaCountLabel[num].text = tempDispatchCharas[num].ToString();
        // Recalculation also runs after a removal, which can take time to zero and disable the
        // dispatch box.
        OnCalc();
    }
    //※--------------------------------------


    //※派遣内容の計算メソッド
    void OnCalc()
    {
        //※選択中のボーナスの番号を代入
        selectBonusNum = owendWaitBonusList[listNum];

        // Logs the chosen list entry on every recalculation.
        Debug.Log("Bonus : " + selectBonusNum);
    

        // Starting from zero means a bonus number without a matching case below leaves all three
        // at zero, which also keeps the dispatch box off.
        time = 0;
        charm = 0;
        acquire = 0;

        // Any value other than maxCount is treated as a special cat and used as a row in the
        // CharacterData tables. maxCount goes to NotSetBonus.
        if (selectBonusNum != maxCount)
        {
            //※画像をボーナス画像に変更
            bonusNameSP.gameObject.SetActive(true);
            // d2 pads the kind number, so kind 7 gives "icon_07".
            bonusSP.spriteName = string.Format("icon_{0:d2}", selectBonusNum);
            bonusNameSP.spriteName = "chara_name" + selectBonusNum;
            // The name is shown by bonusNameSP, so the text label is emptied.
            bonusName.text = string.Empty;

            // The special cat's own time and charm come from its table row at its current level
            // and are added to the totals by most cases.
            bonusTime = CharacterData.time[selectBonusNum, GameManager.Instance.getCharaLv(selectBonusNum)];
            bonusCharm = CharacterData.charm[selectBonusNum, GameManager.Instance.getCharaLv(selectBonusNum)];
            // bonusTime / 60 is integer division, so 150 shows as 2 minutes.
            bonusInfo.text = string.Format(infoText,
                                           GameManager.Instance.getCharaLv(selectBonusNum),
                                           bonusCharm,
                                           bonusTime / 60);




            //※能力のパラメータ取得
            int param = CharacterData.skill[selectBonusNum,
                                                GameManager.Instance.getCharaLv(selectBonusNum)];

            //※6番だけパラメータをテキストに埋め込む
            if (selectBonusNum != 6)
            {
                //※能力テキスト代入
                bonusLabel.text = CharacterData.skillText[selectBonusNum];
            }
            else {
                // Only kind 6's skill text receives param as a format argument, because its skill
                // threshold is that number.
                bonusLabel.text = string.Format(CharacterData.skillText[selectBonusNum], param);
            }


            // Every case first sums the four regular kinds' time and charm as NotSetBonus does and
            // then applies that special cat's rule, with param as its level-dependent skill value.
            switch (selectBonusNum)
            {
                #region[判定外ネコ]

                //※商人
                case 4:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    // Kind 4 scales only kind 0's charm by (1 + param/100) and floors that term;
                    // for example 50 charm × 3 cats with param 20 gives 180.
                    charm = Mathf.FloorToInt((float)CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0] * (1f + (param / 100f)));
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※商人ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    // The bonus charm is added after the scaling, so it is not raised by param.
                    charm += bonusCharm;

                    // The reward is the standard formula applied to the adjusted charm.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));
                    break;

                    //※魔王軍
                case 5:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※魔王軍ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    // Random.Range(0, 100) returns 0 to 99, so the reward doubles with a chance of
                    // param percent; the roll is redone on every OnCalc, and OnDispatch sends the
                    // acquire from the last one.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    //※ランダムフラグが立った場合は2倍
                    if (Random.Range(0, 100) < param)
                    {
                        acquire *= 2;
                    }
                    break;

                    //※魚屋
                case 6:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    // The threshold compares total time including bonusTime against param minutes
                    // in seconds; with param 30, a time of 1800 or more doubles charm and
                    // therefore the reward.
                    charm += bonusCharm;


                    //※指定時間以上なら
                    if (time >= param * 60)
                    {
                        //※魅力値2倍
                        charm *= 2;
                    }


                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));
                    break;

                    //※学校
                case 7:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの魅力値を加算
                    charm += bonusCharm;

                    // The reward is taken before the time cut, so the shorter trip does not lower
                    // it.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    //※時間を短縮してからボーナスの時間を加算
                    time = Mathf.FloorToInt(time * (1f - (param / 100f)));
                    // Only the regular cats' time is cut; for example 1000 with param 20 becomes
                    // 800, and then the bonus's own time is added in full.
                    time += bonusTime;
                    break;

                    //※お祈り担当
                case 8:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    // The standard reward is raised by param percent and floored once; charm 100,
                    // ward 0 and param 50 give 30.
                    acquire = Mathf.FloorToInt(
                                (charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)))
                                                * (1f + (param / 100f)));
                    break;



                    //※広告デブ
                case 9:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    // Kind 9 uses the same kind-0 charm boost as kind 4.
                    charm = Mathf.FloorToInt((float)CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0] * (1f + (param / 100f)));
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));


                    break;

                    //※うさ耳
                case 10:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    // Kind 10 applies the boost to kind 2's charm instead.
                    charm += Mathf.FloorToInt((float)CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2] * (1f + (param / 100f)));
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    break;

                    //※王子
                case 11:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    // Each kind-1 cat's time is lowered by param before multiplying; a row value
                    // of 600, param 60 and 3 cats give 1620.
                    time += (CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] - param) * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    break;
                //※お姫様
                case 12:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    // Kind 12 applies the same per-cat time cut to kind 3.
                    time += (CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] - param) * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    break;

                    //※黒魔法使い
                case 13:
                    // Kind 13 changes no numbers here; its effect is that OnDispatch never starts
                    // the random-return event for it.
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    break;

                    //※ペリカン
                case 14:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    // Kind 14 raises the reward by param percent like kind 8.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f))
                                                            * (1f + (param / 100f)));
                    break;




                    //※楽団
                case 15:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    // The reward is twice the standard amount; charm is zeroed only afterwards, so
                    // the label and SetWardDatas both get 0 charm.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)) * 2);
                    //※魅力値0
                    charm = 0;
                    break;


                    //※スローライフ
                case 16:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;
                    charm += bonusCharm;

                    //※現在の区の割合が80%以上なら
                    if (GameManager.Instance.getNowWardPercent() >= 80)
                    {
                        // At ward percent 80 and up, the usual reward is raised by param percent.
                        // Below 80, the reward is the usual one.
                        acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f))
                                                                * (1f + (param / 100f)));
                    }else
                    {
                        acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));
                    }
                    break;


                    //※農夫
                case 17:
                    time = CharacterData.time [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    time += CharacterData.time [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    time += CharacterData.time [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    time += CharacterData.time [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    charm = CharacterData.charm [0, GameManager.Instance.getCharaLv(0) ] * tempDispatchCharas[0];
                    charm += CharacterData.charm [1, GameManager.Instance.getCharaLv(1) ] * tempDispatchCharas[1];
                    charm += CharacterData.charm [2, GameManager.Instance.getCharaLv(2) ] * tempDispatchCharas[2];
                    charm += CharacterData.charm [3, GameManager.Instance.getCharaLv(3) ] * tempDispatchCharas[3];

                    //※ボーナスの時間、魅力値を加算
                    time += bonusTime;

                    // Only the regular cats' summed charm is raised by param percent, e.g. 200
                    // with param 10 becomes 220, before the unscaled bonus charm is added.
                    charm = Mathf.FloorToInt(charm * (1f + (param / 100f)));

                    charm += bonusCharm;

                    // The reward uses charm after both the boost and the bonus.
                    acquire = Mathf.FloorToInt(charm * 0.2f * (1 + (GameManager.Instance.getNowWardPercent() / 100f)));

                    break;
                    #endregion


            }

        }
        else
        {
            // The no-bonus entry recomputes plain totals and restores the placeholder texts.
            NotSetBonus();
        }

        // Arrow visibility is what keeps listNum inside the list for LeftBonus and RightBonus.
        leftBtn.SetActive(listNum != 0);
        rightBtn.SetActive(listNum != owendWaitBonusList.Count - 1);

        //※ボーナス計算を代入
        timeLabel.text = string.Format(timeText, time / 3600, (time % 3600) / 60, time % 60);
        // The time label splits seconds into hours, minutes and seconds, so 3725 shows as
        // 01:02:05.
        charmLabel.text = charm.ToString();

        //※時間がゼロ以外ならボックスオン
        dispaBox.enabled = time > 0;
        //※派遣ボタンのクリックを可能にする
        dispaBtn.OnEnabled();
    }
    //※----------------------------

    //※派遣ボタン押したとき
    public void OnDispatch()
    {
        // Matches the dispatch box rule: nothing is sent for zero time. The random-return event
        // needs a bonus other than 13, at least one cat, and a 0 to 99 draw below getNowRank, so
        // the rank acts as a percent chance.
        if (time == 0) return;

        //返り値を作る
        int ransu = 0;

        //ランダム返還用の変数
        int[] ran = new int[4];

        //ランダムが起動するか？＆黒魔法使い以外は判定に入る
        if (selectBonusNum != 13 && charaSum != 0 && Random.Range(0, 100) < GameManager.Instance.getNowRank())
        {
            //起動させた場合
            //ランダムイベントの数を決める
            //※戻る数を設定
            ransu = Random.Range(1, Mathf.Min(5, charaSum + 1));

            //派遣している猫だけにするリスト
            List<int> sentKinds = new List<int>();
            // ransu is drawn from 1 up to min(4, charaSum), since the upper bound of the int Range
            // is exclusive; with 2 cats it is 1 or 2. Only kinds that actually have dispatched
            // cats can receive returns.
            for (int i = 0; i < 4; i++)
            {
                if (tempDispatchCharas[i] > 0)
                {
                    sentKinds.Add(i);
                }
            }
            //リストの数が１なら
            if (sentKinds.Count == 1)
            {

                // With one kind, ransu is at most charaSum, which equals that kind's count, so all
                // of it fits there.
                ran[sentKinds[0]] = ransu;
            }
            else {
                //ランダム代入
                int tempCount = ransu;
                // Every kind but the last gets a draw from 0 to min(tempCount - 1, its count), and
                // the draw is taken from what remains.
                for (int i = 0; i < sentKinds.Count - 1; i++)
                {
                    //ネコのランダムの数が0以上でさらに0+1の文だけ上限になるようにランダム
                    ran[sentKinds[i]] = Random.Range(0, Mathf.Min(tempCount, tempDispatchCharas[sentKinds[i]] + 1));
                    tempCount -= ran[sentKinds[i]];

                    if (tempCount <= 0)
                    {
                        break;
                    }
                }

                // The last kind gets the remainder capped at its count, so ran need not add up to
                // ransu. For example, ransu 3 with kinds 0 (2 cats) and 2 (1 cat): if kind 0 draws
                // 0, kind 2 gets 1.
                ran[sentKinds[sentKinds.Count - 1]] = Mathf.Min(tempCount, tempDispatchCharas[sentKinds[sentKinds.Count - 1]]);
            }

        }

        //マネージャー側にデータ送信
        GameManager.Instance.SetWardDatas(ransu > 0, time, charm, acquire,selectBonusNum, tempDispatchCharas, ran);


        // SetWardDatas has already received the values from the latest OnCalc, with ran all zero
        // and the flag false when no event fired; the dispatch ad is then requested.
        GameManager.Instance.ShowAdDispatch();

    }

}
