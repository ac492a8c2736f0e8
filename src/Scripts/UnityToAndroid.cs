/*
 * Passes game events to the Android activity and shows the card object. Awake fetches the current
 * activity once through UnityPlayer. onEventUtil logs an event id and name and forwards them,
 * logging rather than throwing if the call fails, including a call before Awake has run. getCard
 * only logs the position and activates puzzleObj.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity 与 Android 的桥：上报点击事件，播放卡片碎片
/// </summary>
public class UnityToAndroid : MonoBehaviour
{
    //带 LandPuzzleAnimation 的卡片碎片
    public GameObject puzzleObj;

    private AndroidJavaObject mainActivity;

    void Awake()
    {
        AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jcls.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 上报点击事件
    /// </summary>
    public void onEventUtil(string eventId, string eventName)
    {
        try
        {
            Debug.Log("上报事件" + eventId + " " + eventName);
            mainActivity.Call("onEventUtil", eventId, eventName);
        }
        catch (Exception e)
        {
            Debug.Log("onEventUtil ERROR" + e.Message);
        }
    }

    /// <summary>
    /// 获得卡片碎片：显示碎片，OnEnable 里飞向目标后隐藏
    /// </summary>
    public void getCard(int position)
    {
        Debug.Log("获得卡片碎片 土地ID" + position);
        puzzleObj.SetActive(true);
    }
}
