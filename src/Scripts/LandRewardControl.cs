/*
 * Handles one plot's harvest button. A click logs the event and asks LandDataControl to harvest.
 * On success it raises the local fruit count, shows both fruit effects, refreshes the plot,
 * advances the user guide and updates the land list.
 */
using UnityEngine;

public class LandRewardControl : MonoBehaviour
{
    /// <summary>
    /// -1 means no plot is assigned, and the methods below then do nothing.
    /// </summary>
    public int position=-1;
    public GameObject getFruit;
    public GameObject getFruit2;

    public LandDataControl mLandData;
    private int fruitNum;
    public int getFruitNum
    {
        get
        {
            return fruitNum;
        }
    }

    private FarmControl landFarm;
    private LandListEvent landEvent;

    void Awake()
    {
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }
    
    // Start is called before the first frame update
    void Start()
    {
        updateFruitNum();
    }

    public void updateFruitNum()
    {
        if (position != -1)
        {
            fruitNum = mLandData.getMyLandEntity.fruitNum;
        }
    }
    public void onClickRewardFruit()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            //播放按键音
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            // Event ids are 1-based, so position 0 is reported as id 1.
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_reward_farm_id_" + (position + 1), "收获农作物id_" + (position + 1));
            if (mLandData.setRewardFruitData(position))
            {
                // The local count is incremented rather than re-read, so it can differ from the
                // entity until updateFruitNum runs again.
                fruitNum += 1;
                Debug.Log("收获水果成功 ID" + position + "数量:" + fruitNum);
                getFruit.SetActive(true);
                getFruit2.SetActive(true);
                mLandData.updateMyLand();
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep3();
                landEvent.updateLandList(3, position);
            }
            else
            {
                Debug.Log("收获水果失败");
            }
        }
    }
}
