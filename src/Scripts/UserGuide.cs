/*
 * Switches the guide step overlays on and off, where step n is steps[n-1]. Each switch is skipped
 * while LandListDataControl says the guide is not shown. Start shows step 1, planting and
 * harvesting each move on a step, and step 6 is set directly.
 */
using UnityEngine;

/// <summary>
/// 新手引导：第1到第6步的遮罩，只在需要显示引导时切换
/// </summary>
public class UserGuide : MonoBehaviour
{
    //steps[0] 为第1步
    public GameObject[] steps;

    void Start()
    {
        showStep(1, true);
    }

    //种植后：第1步到第2步
    public void setStep1()
    {
        showStep(1, false);
        showStep(2, true);
    }

    //收获后：第3步到第4步
    public void setStep3()
    {
        showStep(3, false);
        showStep(4, true);
    }

    public void setStep6(bool show)
    {
        showStep(6, show);
    }

    void showStep(int step, bool show)
    {
        if (LandListDataControl.GetIns().getIsShowGuide)
        {
            // The step must be from 1 up to the array length.
            steps[step - 1].SetActive(show);
        }
    }
}
