/*
 * Holds the farm's nine land plots in memory as a single shared instance. Unity's JsonUtility
 * parses a JSON list of plots into landDataList, indexed by plot position, and the accepted text
 * is saved to PlayerPrefs. The same call copies the first plot's accelerator count into
 * CoinNumControl, sets a guide preference and decides whether the guide is shown. The getters fill
 * the array lazily: if the requested slot is still empty they re-parse landListJson. That field
 * starts as a built-in default and afterwards holds whatever JSON was passed in last.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// 地块数据管理：保存地块列表json，并提供每块土地的数据
/// </summary>
public class LandListDataControl
{
    /// <summary>
    /// PlayerPrefs key under which saveLandListJson stores each JSON text it parsed; whether this
    /// key exists is what that method returns.
    /// </summary>
    private string LAND_LIST_DATA_JSON = "LandListDataJson";
    private string[] landNameList = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };
    private string backUp = "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"unlockPrice\":0,\"seedPrice\":5,\"profit\":7,\"second\":60,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":60},{\"start\":31,\"countdown\":120},{\"start\":41,\"countdown\":300},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":45,\"acceleratorsNum\":0},{\"id\":2,\"name\":\"番茄\",\"unlockPrice\":5,\"seedPrice\":10,\"profit\":15,\"second\":120,\"countDownSecond\":0,\"status\":1,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":120},{\"start\":31,\"countdown\":240},{\"start\":41,\"countdown\":360},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":47,\"acceleratorsNum\":0},{\"id\":3,\"name\":\"南瓜\",\"unlockPrice\":10,\"seedPrice\":20,\"profit\":32,\"second\":240,\"countDownSecond\":0,\"status\":1,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":240},{\"start\":31,\"countdown\":360},{\"start\":41,\"countdown\":480},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":38,\"acceleratorsNum\":0},{\"id\":4,\"name\":\"萝卜\",\"unlockPrice\":50,\"seedPrice\":30,\"profit\":51,\"second\":480,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":480},{\"start\":31,\"countdown\":480},{\"start\":41,\"countdown\":600},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":720},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1500},{\"start\":96,\"countdown\":1800}],\"fruitNum\":34,\"acceleratorsNum\":0},{\"id\":5,\"name\":\"玉米\",\"unlockPrice\":100,\"seedPrice\":50,\"profit\":90,\"second\":600,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":600},{\"start\":31,\"countdown\":720},{\"start\":41,\"countdown\":900},{\"start\":46,\"countdown\":1200},{\"start\":51,\"countdown\":1500},{\"start\":71,\"countdown\":1800},{\"start\":81,\"countdown\":2700},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":7200}],\"fruitNum\":38,\"acceleratorsNum\":0},{\"id\":6,\"name\":\"茄子\",\"unlockPrice\":200,\"seedPrice\":80,\"profit\":144,\"second\":720,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":720},{\"start\":31,\"countdown\":900},{\"start\":41,\"countdown\":1200},{\"start\":46,\"countdown\":1500},{\"start\":51,\"countdown\":1800},{\"start\":71,\"countdown\":2400},{\"start\":81,\"countdown\":3600},{\"start\":91,\"countdown\":7200},{\"start\":96,\"countdown\":10800}],\"fruitNum\":32,\"acceleratorsNum\":0},{\"id\":7,\"name\":\"西瓜\",\"unlockPrice\":300,\"seedPrice\":100,\"profit\":180,\"second\":900,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":900},{\"start\":31,\"countdown\":1200},{\"start\":41,\"countdown\":1500},{\"start\":46,\"countdown\":1800},{\"start\":51,\"countdown\":2400},{\"start\":71,\"countdown\":3600},{\"start\":81,\"countdown\":5400},{\"start\":91,\"countdown\":7200},{\"start\":96,\"countdown\":10800}],\"fruitNum\":20,\"acceleratorsNum\":0},{\"id\":8,\"name\":\"葡萄\",\"unlockPrice\":500,\"seedPrice\":200,\"profit\":360,\"second\":1200,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1200},{\"start\":31,\"countdown\":1500},{\"start\":41,\"countdown\":1800},{\"start\":46,\"countdown\":2400},{\"start\":51,\"countdown\":3600},{\"start\":71,\"countdown\":5400},{\"start\":81,\"countdown\":7200},{\"start\":91,\"countdown\":10800},{\"start\":96,\"countdown\":14400}],\"fruitNum\":18,\"acceleratorsNum\":0},{\"id\":9,\"name\":\"草莓\",\"unlockPrice\":1000,\"seedPrice\":300,\"profit\":540,\"second\":1500,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1500},{\"start\":31,\"countdown\":1800},{\"start\":41,\"countdown\":2400},{\"start\":46,\"countdown\":3600},{\"start\":51,\"countdown\":5400},{\"start\":71,\"countdown\":7200},{\"start\":81,\"countdown\":10800},{\"start\":91,\"countdown\":14400},{\"start\":96,\"countdown\":21600}],\"fruitNum\":16,\"acceleratorsNum\":0}]}";
    /// <summary>
    /// Source text for lazy loading by getLandData and getCloudTime. It starts as this default list
    /// and is overwritten by every saveLandListJson call, even one whose parse yields nothing, so
    /// later fallbacks re-parse the most recent text rather than this default.
    /// </summary>
    private string landListJson= "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"unlockPrice\":0,\"seedPrice\":5,\"profit\":7,\"second\":60,\"countDownSecond\":0,\"status\":1,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":60},{\"start\":31,\"countdown\":120},{\"start\":41,\"countdown\":300},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":840},{\"start\":91,\"countdown\":960},{\"start\":96,\"countdown\":1200},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":2,\"name\":\"番茄\",\"unlockPrice\":5,\"seedPrice\":10,\"profit\":15,\"second\":120,\"countDownSecond\":0,\"status\":4,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":120},{\"start\":31,\"countdown\":240},{\"start\":41,\"countdown\":360},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1080},{\"start\":96,\"countdown\":1200},{\"start\":141,\"countdown\":2400},{\"start\":146,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":3,\"name\":\"南瓜\",\"unlockPrice\":10,\"seedPrice\":20,\"profit\":32,\"second\":240,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":240},{\"start\":31,\"countdown\":360},{\"start\":41,\"countdown\":480},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1500},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":4,\"name\":\"萝卜\",\"unlockPrice\":50,\"seedPrice\":30,\"profit\":51,\"second\":480,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":480},{\"start\":31,\"countdown\":480},{\"start\":41,\"countdown\":600},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1500},{\"start\":96,\"countdown\":1500},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":5,\"name\":\"玉米\",\"unlockPrice\":100,\"seedPrice\":50,\"profit\":90,\"second\":600,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":600},{\"start\":31,\"countdown\":720},{\"start\":41,\"countdown\":900},{\"start\":46,\"countdown\":1200},{\"start\":51,\"countdown\":1500},{\"start\":71,\"countdown\":1800},{\"start\":81,\"countdown\":2400},{\"start\":91,\"countdown\":3000},{\"start\":96,\"countdown\":4500},{\"start\":141,\"countdown\":4500},{\"start\":146,\"countdown\":4500}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":6,\"name\":\"茄子\",\"unlockPrice\":200,\"seedPrice\":80,\"profit\":144,\"second\":720,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":720},{\"start\":31,\"countdown\":900},{\"start\":41,\"countdown\":1200},{\"start\":46,\"countdown\":1500},{\"start\":51,\"countdown\":1800},{\"start\":71,\"countdown\":2100},{\"start\":81,\"countdown\":2700},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":5400},{\"start\":141,\"countdown\":5400},{\"start\":146,\"countdown\":5400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":7,\"name\":\"西瓜\",\"unlockPrice\":300,\"seedPrice\":100,\"profit\":180,\"second\":900,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":900},{\"start\":31,\"countdown\":1200},{\"start\":41,\"countdown\":1500},{\"start\":46,\"countdown\":1800},{\"start\":51,\"countdown\":2100},{\"start\":71,\"countdown\":2400},{\"start\":81,\"countdown\":3000},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":8,\"name\":\"葡萄\",\"unlockPrice\":500,\"seedPrice\":200,\"profit\":360,\"second\":1200,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1200},{\"start\":31,\"countdown\":1500},{\"start\":41,\"countdown\":1800},{\"start\":46,\"countdown\":2100},{\"start\":51,\"countdown\":2400},{\"start\":71,\"countdown\":2700},{\"start\":81,\"countdown\":3600},{\"start\":91,\"countdown\":4500},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":9,\"name\":\"草莓\",\"unlockPrice\":1000,\"seedPrice\":300,\"profit\":540,\"second\":1500,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1500},{\"start\":31,\"countdown\":1800},{\"start\":41,\"countdown\":2100},{\"start\":46,\"countdown\":2400},{\"start\":51,\"countdown\":2700},{\"start\":71,\"countdown\":3600},{\"start\":81,\"countdown\":4500},{\"start\":91,\"countdown\":5400},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5}]}";

    /// <summary>
    /// One slot per plot, indexed by position 0 to 8, and null until a parse fills it. Slots hold
    /// the parsed objects themselves, so changes made through getLandData are seen by later callers
    /// until the next parse replaces them.
    /// </summary>
    private LandEntity[] landDataList = new LandEntity[9];
    /// <summary>
    /// True when the first plot's guideStatus was 0 at the last successful parse; callers can also
    /// overwrite it through getIsShowGuide.
    /// </summary>
    private bool isShowGuide;
    /// <summary>
    /// 单例实例
    /// </summary>
    private static LandListDataControl instance;
    /// <summary>
    /// 获取单例，如果instance为null，则创建一个出来
    /// </summary>
    public static LandListDataControl GetIns()
    {
        // Created on first use with no plots loaded; the array fills only on the first
        // saveLandListJson call or the first getter that finds its slot empty.
        if (instance == null)
        {
            instance = new LandListDataControl();
        }
        return instance;
    }
    /// <summary>
    /// 解析并缓存地块列表json
    /// </summary>
    public bool saveLandListJson(string json)
    {
		// Stored before parsing so the lazy getters fall back to this text the next time a slot is
		// empty.
		landListJson = json;
		
        // A null result skips every step below, leaving landDataList, the guide flag and
        // PlayerPrefs as they were.
        LandListEntity landList = JsonUtility.FromJson<LandListEntity>(json);
        if (landList !=null)
        {
			Debug.Log("初始化");
            // Entries are copied by index, so entry i becomes plot i whatever its id. The list may
            // hold at most nine entries, the size of landDataList, and with a shorter list the
            // remaining slots keep their earlier values.
            for (int i = 0; i < landList.landList.Length; i++)
            {
                landDataList[i] = landList.landList[i];
                // Any plot with id 2 whose status is not 4 sets the GUIDE_FIVE preference to 1;
                // nothing here sets it back, so it stays set across later parses.
                if (landList.landList[i].id == 2 && landList.landList[i].status != 4)
                {
					//如果番茄没有种植 status=1 解锁 status=4 种植，并且观看过视频 需要修正土地数据
					PlayerPrefs.SetInt("GUIDE_FIVE", 1);
                }
            }
			// The first entry's acceleratorsNum becomes the player's water-bottle count, so the
			// list needs at least one entry; with the default JSON this is 5.
			CoinNumControl.GetIns().getMyWaterBottle = landList.landList[0].acceleratorsNum;
            if (landDataList[0] != null)
            {
                // guideStatus 0 shows the guide and any other value hides it; every plot in the
                // default JSON has 0, so a fresh start shows it.
                if (landDataList[0].guideStatus == 0)
                {
                    isShowGuide = true;
                }
                else
                {
                    isShowGuide = false;
                }
            }
            // Saved only after a parse that returned a list, under the LAND_LIST_DATA_JSON key.
            PlayerPrefs.SetString(LAND_LIST_DATA_JSON, json);
        }
        // Reports whether any JSON has ever been stored under the key, not whether this call
        // parsed it: a null parse after an earlier success still returns true.
        return PlayerPrefs.HasKey(LAND_LIST_DATA_JSON);
    }
	/// <summary>
	/// postion indexes landDataList directly, so it must be 0 to 8. An empty slot triggers one
	/// re-parse of landListJson, and if the slot is still empty afterwards null is returned. The
	/// re-parse also re-runs every side effect of saveLandListJson, including resetting the
	/// water-bottle count and the guide flag.
	/// </summary>
	public LandEntity getLandData(int postion)
	{
		if (landDataList[postion] == null)
		{
			saveLandListJson(landListJson);
		}
		return landDataList[postion];
	}
	/// <summary>
	/// Reads the cloud duration from the first plot only and loads it lazily as getLandData does;
	/// with the default JSON every plot's cloudSecond is 10.
	/// </summary>
	public int getCloudTime()
	{
		if (landDataList[0] == null)
		{
			saveLandListJson(landListJson);
		}
		if(landDataList[0] == null)
		{
			// Fallback used when even the re-parse left the first slot empty; it equals the
			// default JSON's cloudSecond.
			return 10;
		}
		return landDataList[0].cloudSecond;
	} 

    /// <summary>
    /// The setter lets callers hide or show the guide without touching plot data; the next
    /// successful parse recomputes it from guideStatus.
    /// </summary>
    public bool getIsShowGuide
    {
        get { return isShowGuide; }
        set { isShowGuide = value; }
    }
}
