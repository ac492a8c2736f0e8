/*
 * Shows or hides the unlock tip object; both methods only set its active state.
 */
using UnityEngine;

/// <summary>
/// 土地动画：可解锁提示
/// </summary>
public class LandAnimationControl : MonoBehaviour
{
    //带 UnLockTipAnim 的提示
    public GameObject unLockTip;

    public void playUnLockTipAnim()
    {
        unLockTip.SetActive(true);
    }

    public void stopUnLockTipAnim()
    {
        unLockTip.SetActive(false);
    }
}
