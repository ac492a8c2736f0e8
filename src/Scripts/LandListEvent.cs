/*
 * Forwards farm plot actions from the Unity scene to the hosting Android activity. Awake caches
 * the current activity. updateLandList turns an action code and a zero-based plot position into a
 * one-based id and a service type. The two private helpers make the Java calls, and each logs and
 * swallows any exception so a failed bridge call does not reach the caller.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.Networking;


public class LandListEvent: MonoBehaviour 
{

    private AndroidJavaObject mainActivity;

	// Use this for initialization
	void Awake () {
		AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// Cached once; every later Java call in this class goes through this reference.
		mainActivity = jcls.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void onClickTest () {
	}

	/// <summary>
	/// 1 解锁土地 成功
	/// 3 收获水果 成功
	/// 4 种子种植成功
	/// -2 使用加速剂
	/// </summary>
	public void updateLandList(int action,int position)
	{
		// Codes other than 1, 3, 4 and -2 fall through and trigger no call.
		switch (action)
		{
		case 1:
			syncServiceData (position + 1, 1);
			break;
        case 3:
            syncServiceData(position + 1, 3);
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(position);
            GameObject.Find("OrderView").GetComponent<OrderControl>().editHomeList(position);

            break;
        case 4:
            // Planting is sent as service type 2, not 4; for example position 0 becomes
            // getUnlockLandNew(1, 2).
            syncServiceData(position + 1, 2);
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(position);
            break;

        case -2:
            //Java加速好才调用Unity播放动画
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(position);
            // For acceleration the card is fetched before the sync call, the reverse of the
            // harvest and plant cases.
            syncServiceAccelerateData(position + 1);
            break;
        }
    }

    /// <summary>
    /// 同步解锁数据
    /// </summary>
    private void syncServiceData(int id,int type)
    {
        try
        {
            Debug.Log("同步解锁地块/种植种子/收获果实ID" + id + "TYPE" + type);
            mainActivity.Call("getUnlockLandNew", id, type);
        }
        catch (Exception e)
        {
            Debug.Log("getUnlockLand ERROR" + e.Message);
        }
    }

    /// <summary>
    /// 使用加速剂
    /// </summary>
    /// <param name="id"></param>
    private void syncServiceAccelerateData(int id)
    {
        try
        {
            Debug.Log("使用加速剂ID" + id);
            mainActivity.Call("getUseAcceleratorsSync", id);
        }
        catch (Exception e)
        {
            Debug.Log("getUseAcceleratorsSync ERROR" + e.Message);
        }
    }
}
