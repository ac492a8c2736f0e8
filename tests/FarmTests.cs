/*
 * Drives the game scripts through FarmScene as a player would, then checks the panels, texts and
 * recorded Android calls that follow. Each test begins with start or fresh, which clear the stub
 * scene, PlayerPrefs and both singletons, so no state carries between tests. start then builds the
 * scene, sets the coins, loads the land JSON and runs one frame. The helpers panel and data read
 * back a land's shown panel and its entity by 1-based land number.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a job, through the scene the example builds, tapped and run as a player would.
/// </summary>
public class FarmTests
{
    // 土地 i+1 的状态为 status[i]：解锁价 10，种子价 5，生长 2 秒，1 颗种子，2 个果实
    static string lands(int guideStatus, params int[] status)
    {
        // For example, lands(1, 3, 1) gives two entries: id 1 with status 3 and id 2 with status
        // 1, both with guideStatus 1.
        return "{\"landList\":[" + string.Join(",", status.Select((s, i) => "{\"id\":" + (i + 1)
            + ",\"unlockPrice\":10,\"seedPrice\":5,\"second\":2,\"countDownSecond\":0,\"status\":" + s
            + ",\"seedNum\":1,\"cloudSecond\":7,\"guideStatus\":" + guideStatus + ",\"fruitNum\":2,\"acceleratorsNum\":4}")) + "]}";
    }

    // 新的场景、PlayerPrefs 与单例，如同游戏重新启动
    static void fresh()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        // Nulling the private static instance fields makes GetIns build new singletons. If a field
        // is renamed, GetField returns null and SetValue throws NullReferenceException.
        typeof(LandListDataControl).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(CoinNumControl).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static FarmScene start(int coins, string json)
    {
        fresh();
        FarmScene scene = new FarmScene();
        CoinNumControl.GetIns().getMyCoin = coins;
        LandListDataControl.GetIns().saveLandListJson(json);
        Engine.Run(0);
        return scene;
    }

    static string panel(FarmScene scene, int n)
    {
        // Children without a CanvasGroup give null, which never equals 1, so only panels count.
        // This throws InvalidOperationException if no panel is shown.
        return scene.lands[n - 1].transform.Cast<Transform>().First(t => t.GetComponent<CanvasGroup>()?.alpha == 1).gameObject.name;
    }

    static LandEntity data(int n)
    {
        return LandListDataControl.GetIns().getLandData(n - 1);
    }

    [Fact]
    public void landListJsonIsWhatTheGameReads()
    {
        fresh();
        LandListDataControl list = LandListDataControl.GetIns();
        // The test expects guideStatus 0 to turn the guide on and set GUIDE_FIVE, acceleratorsNum
        // 4 to become the water bottle count, and cloudSecond 7 to be the cloud time.
        Assert.True(list.saveLandListJson(lands(0, 3, 1)));
        Assert.Equal((3, 1, 2), (data(1).status, data(1).seedNum, data(1).fruitNum));
        Assert.True(list.getIsShowGuide);
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_FIVE"));
        Assert.Equal(4, CoinNumControl.GetIns().getMyWaterBottle);
        Assert.Equal(7, list.getCloudTime());

        // Clearing first lets HasKey see only what the second load writes.
        PlayerPrefs.DeleteAll();
        list.saveLandListJson(lands(1, 1, 4));
        Assert.False(list.getIsShowGuide);
        Assert.False(PlayerPrefs.HasKey("GUIDE_FIVE"));
    }

    [Fact]
    public void eachStatusShowsItsOwnPanel()
    {
        FarmScene scene = start(0, lands(1, 0, 1, 2, 3, 4));
        for (int i = 0; i < 6; i++)
        {
            LandShowControl show = scene.lands[i].GetComponent<LandShowControl>();
            // The panels are listed in status order, 0 to 4, so status s expects panels[s] alone
            // to be shown and interactable.
            GameObject[] panels = { show.UnLockLand, show.LockLandUnPlant, show.LockLandPlant, show.LockLandPlantReward, show.WaitLockLand };
            for (int p = 0; p < 5; p++)
            {
                // 第6块没有数据：显示未解锁
                bool shown = p == (i < 5 ? i : 0);
                Assert.Equal(shown ? 1 : 0, panels[p].GetComponent<CanvasGroup>().alpha);
                Assert.Equal(shown, panels[p].GetComponent<CanvasGroup>().interactable);
            }
        }
    }

    [Fact]
    public void unlockTakesTheCoinsOrSaysTheyAreShort()
    {
        // 金币变化时每块土地都要有数据
        FarmScene scene = start(15, lands(1, 0, 0, 0, 0, 0, 0, 0, 0, 0));
        GameObject tip = scene.lands[1].GetComponent<LandAnimationControl>().unLockTip;
        Assert.True(tip.activeSelf);

        // 15 coins minus the unlock price of 10 leaves 5.
        Assert.True(scene.tap("unlock", 1));
        Assert.Equal(5, CoinNumControl.GetIns().getMyCoin);
        Assert.Equal("LockLandUnPlant", panel(scene, 1));
        Assert.Contains("coinTitle: 5", scene.screen());
        Assert.Contains("jieSuoDiKuai: 成功解锁1号土地", scene.screen());
        Assert.Contains("getUnlockLandNew(1, 1)", AndroidJavaObject.calls);
        Assert.False(tip.activeSelf);

        // 5 coins are below the price of 10, so the unlock is refused and the coins stay.
        Assert.True(scene.tap("unlock", 2));
        Assert.Contains("coinNotEnough: 金币不足", scene.screen());
        Assert.Equal("UnLockLand", panel(scene, 2));
        Assert.Equal(5, CoinNumControl.GetIns().getMyCoin);

        // This pins the boundary for land 2's tip: exactly 10 coins, the unlock price, leaves it
        // hidden, and 11 shows it.
        CoinNumControl.GetIns().getMyCoin = 10;
        Assert.False(tip.activeSelf);
        CoinNumControl.GetIns().getMyCoin = 11;
        Assert.True(tip.activeSelf);

        // 场景重新加载后，金币变化不再通知已销毁的土地
        Engine.Clear();
        scene = new FarmScene();
        Engine.Run(0);
        CoinNumControl.GetIns().getMyCoin = 20;
        Assert.True(scene.lands[1].GetComponent<LandAnimationControl>().unLockTip.activeSelf);
    }

    [Fact]
    public void plantedLandCountsDownToRipe()
    {
        FarmScene scene = start(0, lands(1, 1, 1));
        GameObject card = GameObject.Find("GameManager").GetComponent<UnityToAndroid>().puzzleObj;
        Assert.True(scene.tap("plant", 1));
        Assert.Equal(0, data(1).seedNum);
        // A growth time of second 2 shows as 00:02.
        Assert.Contains("Fruit_Time: 00:02", scene.screen());
        Assert.Contains("getUnlockLandNew(1, 2)", AndroidJavaObject.calls);
        Assert.True(card.activeSelf);

        // 0.75 s is 12 frames of 0.0625 s, so the card should be partway toward x 300. After 8
        // more frames it should be hidden.
        Engine.Run(0.75f);
        Assert.InRange(card.transform.position.x, 1, 299);
        Engine.Run(0.5f);
        Assert.False(card.activeSelf);
        Assert.Equal("LockLandPlant", panel(scene, 1));
        // About 2.3 s of frames have now run since planting (1 in tap, then 12, 8 and 16), past
        // the 2-second growth.
        Engine.Run(1);
        Assert.Equal("LockLandPlantReward", panel(scene, 1));

        // Zeroing the seeds forces the shortage. The message's 50 coins is 10 seeds times
        // seedPrice 5.
        data(2).seedNum = 0;
        Assert.True(scene.tap("plant", 2));
        Assert.Equal("LockLandUnPlant", panel(scene, 2));
        Assert.Contains("seedNotEnough: 2号土地种子不足，10颗种子需要50金币", scene.screen());
    }

    [Fact]
    public void harvestEmptiesTheLandAndFillsTheOrder()
    {
        FarmScene scene = start(0, lands(1, 3));
        Assert.True(scene.tap("reward", 1));
        // fruitNum starts at 2 from lands(), and the harvest is expected to raise it to 3.
        Assert.Equal(3, data(1).fruitNum);
        Assert.Equal("LockLandUnPlant", panel(scene, 1));
        Assert.Contains("order1: 3", scene.screen());
        Assert.Contains("getUnlockLandNew(1, 3)", AndroidJavaObject.calls);
    }

    [Fact]
    public void spedUpLandIsReportedWithTheCard()
    {
        start(0, lands(1, 2, 2));
        // Index 1 is land 2, so the accelerator call reports id 2.
        GameObject.Find("Form_land").GetComponent<LandListEvent>().updateLandList(-2, 1);
        Assert.Equal("getUseAcceleratorsSync(2)", AndroidJavaObject.calls.Last());
        Assert.True(GameObject.Find("GameManager").GetComponent<UnityToAndroid>().puzzleObj.activeSelf);
    }

    [Fact]
    public void guideMovesOnlyWhileShown()
    {
        foreach (int guideStatus in new[] { 0, 1 })
        {
            bool on = guideStatus == 0;
            FarmScene scene = start(0, lands(guideStatus, 1, 3));
            UserGuide guide = GameObject.Find("guideParent").GetComponent<UserGuide>();
            // Joins the 1-based numbers of the active steps, e.g. steps 2 and 4 active give "24".
            Func<string> steps = () => string.Concat(guide.steps.Select((s, i) => s.activeSelf ? (i + 1).ToString() : ""));
            Assert.Equal(on ? "1" : "", steps());
            scene.tap("plant", 1);
            Assert.Equal(on ? "2" : "", steps());
            // Step 3 is forced on. With the guide on, the reward tap is expected to leave steps 2
            // and 4 active; with it off, nothing moves.
            guide.steps[2].SetActive(true);
            scene.tap("reward", 2);
            Assert.Equal(on ? "24" : "3", steps());
        }
    }
}
