/*
 * Counts down a growing land each frame, writes the rounded-up seconds back into its LandEntity
 * and shows them as mm:ss. At zero it marks the land ripe (status 3) and asks the parent
 * LandShowControl to redraw it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 种植中的倒计时，显示为 分:秒，到时果实成熟
/// </summary>
public class Fruit_Time : MonoBehaviour
{
    public Text timeTv;

    private LandEntity entity;

    private float leftTime;

    public void initTime(LandEntity en)
    {
        entity = en;
        // A saved countdown is resumed if one is left; otherwise the count starts from the full
        // growth time.
        leftTime = en.countDownSecond > 0 ? en.countDownSecond : en.second;
        showTime();
    }

    void Update()
    {
        // Once status is 3 this returns, so the ripening step runs only once.
        if (entity == null || entity.status != 2)
        {
            return;
        }
        leftTime -= Time.deltaTime;
        showTime();
        if (leftTime <= 0)
        {
            Debug.Log("果实成熟 ID" + entity.id);
            entity.status = 3;
            GetComponentInParent<LandShowControl>().updateLand2(entity);
        }
    }

    void showTime()
    {
        // Rounds up and clamps at 0: 0.2 s shows 00:01, and 125 s shows 02:05.
        entity.countDownSecond = (int)Math.Ceiling(Math.Max(leftTime, 0));
        timeTv.text = string.Format("{0:D2}:{1:D2}", entity.countDownSecond / 60, entity.countDownSecond % 60);
    }
}
