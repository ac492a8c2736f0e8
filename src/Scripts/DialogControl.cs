/*
 * Shows one of three prompts by writing a message into its Text and activating that Text's object;
 * nothing here hides them again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹窗：金币不足、解锁成功、种子不足
/// </summary>
public class DialogControl : MonoBehaviour
{
    public Text coinNotEnoughTv;
    public Text jieSuoDiKuaiTv;
    public Text seedNotEnoughTv;

    public void showCoinNotEnough()
    {
        showDialog(coinNotEnoughTv, "金币不足");
    }

    public void showJieSuoDiKuai(int landId)
    {
        showDialog(jieSuoDiKuaiTv, "成功解锁" + landId + "号土地");
    }

    public void showSeedNotEnough(int landId, int seedPrice, int num)
    {
        // The total is seed price times count: land 2 with price 5 and 3 seeds reads that 3 seeds
        // need 15 coins.
        showDialog(seedNotEnoughTv, landId + "号土地种子不足，" + num + "颗种子需要" + (seedPrice * num) + "金币");
    }

    void showDialog(Text tv, string msg)
    {
        tv.text = msg;
        tv.gameObject.SetActive(true);
    }
}
