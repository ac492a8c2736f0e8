/*
 * Drives the unlock button of one plot. It shows the unlock price and listens to coin changes to
 * start or stop a tip animation. A click tries to unlock through the land data. Success reports
 * action 1, refreshes the land and shows a success dialog. Failure shows the coin-shortage dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 当前地块的解锁方法
/// </summary>
public class LandUnLockControl : MonoBehaviour
{
	

    public Text unLockPriceTv;

    public int position=-1;


    private LandListEvent landEvent;
    private FarmControl landFarm;

    public LandDataControl mLandData;

    public LandAnimationControl landAnim;

    void Awake()
    {
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }
    void Start()
    {

        // Subscribed even when position is unset; OnDestroy removes the handler.
        CoinNumControl.GetIns().OnVariableChange += coinChange;
        if (position != -1)
        {
            unLockPriceTv.text = mLandData.getMyLandEntity.unlockPrice.ToString();
            // Calls the handler once directly so the tip matches the current balance before any
            // change event arrives.
            coinChange(CoinNumControl.GetIns().getMyCoin);
        }

    }

    void OnDestroy()
    {
        CoinNumControl.GetIns().OnVariableChange -= coinChange;
    }

    private void coinChange(int num)
    {
        if (position != -1)
        {
            // The event argument is ignored and the balance is reread. The test is strictly
            // greater, so with a price of 100 a balance of exactly 100 stops the tip.
            if (CoinNumControl.GetIns().getMyCoin > mLandData.getMyLandEntity.unlockPrice)
            {
                landAnim.playUnLockTipAnim();
            }
            else
            {
                landAnim.stopUnLockTipAnim();
            }
        }
    }

    /// <summary>
    /// 用户解锁土地
    /// </summary>
    public void onClickUnLockPlant()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            //播放按键音
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            //直接操作解锁
            if (mLandData.setLockLandData(position))
            {
                //解锁成功发包
                Debug.Log("解锁成功");
                landEvent.updateLandList(1, position);
                mLandData.updateMyLand();
                //成功后弹出成功弹窗
                GameObject.Find("dialog").GetComponent<DialogControl>().showJieSuoDiKuai(position + 1);

            }
            else
            {
                Debug.Log("解锁失败 弹出金币不足弹窗");
                GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
            }
            // Logged after either outcome, with the one-based plot id.
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("unlock_" + (position + 1), "点击解锁土地_" + (position + 1));
        }
    }

}
