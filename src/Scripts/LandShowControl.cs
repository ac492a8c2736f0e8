/*
 * Switches a plot's visuals among five panels so that exactly one is visible and clickable, driven
 * by the plot's status. The status comes either from the LandDataControl on the same object
 * (updateLand) or from an entity passed in (updateLand2), and a missing entity counts as -1.
 * Panels are hidden through their CanvasGroup rather than deactivated, so hidden panels stay
 * active but are invisible and ignore input.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// 每一块土地中的状态总开关
/// </summary>
public class LandShowControl : MonoBehaviour
{
	//土地-2状态，显示（状态1）：待解锁
	public GameObject UnLockLand;

	//土地-1状态，显示（状态0）：解锁后
	public GameObject WaitLockLand;

	//土地-种植1状态
	public GameObject LockLandPlant;

    public GameObject LockLandPlantReward;

	//土地-空闲
	public GameObject LockLandUnPlant;

	private CanvasGroup m_CanvasGroup;

    private Fruit_Time time;

    private LandDataControl mLandData;

    private LandEntity entity;

    /// <summary>
    /// Fetches the timer and data components before the first refresh, because updateLand and the
    /// planted case depend on them.
    /// </summary>
    void Start()
    {
        time = GetComponentInChildren<Fruit_Time>();
        mLandData = GetComponent<LandDataControl>();
        updateLand();
    }

    public void updateLand()
    {
        entity = mLandData.getMyLandEntity;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }

    }

    public void updateLand2(LandEntity bean)
    {
        entity= bean;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }
    }


    /// <summary>
    /// Status 0 and any unknown value, including -1, show UnLockLand; 1 shows LockLandUnPlant, 2
    /// LockLandPlant, 3 LockLandPlantReward and 4 WaitLockLand.
    /// </summary>
    public void landType(int type, LandEntity en)
    {
        switch (type)
        {
            //未解锁
            case 0:
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            //未解锁试用过组合解锁
            case 1:
                showLand(LockLandUnPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlantReward);
                break;
            //未解锁试用过种子种植
            case 2:
                showLand(LockLandPlant);
                dissmissLand(LockLandPlantReward);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                // Only the planted state restarts the countdown, and only if Start found a
                // Fruit_Time child; en is non-null here because a null entity maps to -1.
                if (time != null)
                {
                    time.initTime(en);
                }
                break;
            //未解锁试用过果实收获
            case 3:
                showLand(LockLandPlantReward);
                dissmissLand(LockLandPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                break;
            //已解锁
            case 4:
                showLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            default:
                Debug.Log("没有地块数据");
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
        }
    }

    /// <summary>
    /// Every panel must carry a CanvasGroup; m_CanvasGroup is scratch space reused by both helpers.
    /// </summary>
    void showLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 1;     //花瓶显示
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }

    void dissmissLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 0;    //花瓶隐藏
        m_CanvasGroup.interactable = false;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
