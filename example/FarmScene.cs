// The host's part (Unity's scene and event system): builds the farm screen as its scene would,
// taps a land's button where its panel is interactable, and prints what the screen shows.
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class FarmScene
{
    /// <summary>
    /// Every object hangs under this root, so activating it at the end of the constructor enables
    /// the whole tree at once.
    /// </summary>
    public readonly GameObject root = new GameObject("Canvas");
    /// <summary>
    /// Index i holds land i+1. Its objects are named land1 to land9, and its controls get position
    /// i, the same index tap reaches with n - 1.
    /// </summary>
    public readonly GameObject[] lands = new GameObject[9];

    public FarmScene()
    {
        // Building under an inactive root keeps each component from getting Awake or OnEnable
        // until all its fields are set. Under an active parent, AddComponent would wake it before
        // the assignments that follow.
        root.SetActive(false);
        Text coinTv = text(root, "coinTitle");
        coinTv.gameObject.AddComponent<TitleCoinShow>().coinNumTv = coinTv;
        GameObject form = child(root, "Form_land");
        // Program and the tests reach LandListEvent through GameObject.Find("Form_land"), so this
        // name must stay.
        form.AddComponent<LandListEvent>();
        form.AddComponent<FarmControl>();
        for (int i = 0; i < lands.Length; i++)
        {
            lands[i] = land(form, i);
        }
        OrderControl order = child(root, "OrderView").AddComponent<OrderControl>();
        // There is one order Text per land, named order1 to order9, indexed by the same 0-based
        // position that editHomeList writes to.
        order.orderTvs = new Text[lands.Length];
        for (int i = 0; i < order.orderTvs.Length; i++)
        {
            order.orderTvs[i] = text(order.gameObject, "order" + (i + 1));
        }
        // The card starts inactive at the root's origin, and getCard activates it. Its target sits
        // at (300, 500, 0), and the tests check that x falls between 1 and 299 mid-flight.
        GameObject card = child(root, "card", false);
        LandPuzzleAnimation puzzle = card.AddComponent<LandPuzzleAnimation>();
        puzzle.img = child(card, "img");
        puzzle.targetObj = child(root, "cardTarget");
        puzzle.targetObj.transform.localPosition = new Vector3(300, 500, 0);
        child(root, "GameManager").AddComponent<UnityToAndroid>().puzzleObj = card;
        GameObject music = child(root, "Music_Background");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayerControl>();
        DialogControl dialog = child(root, "dialog").AddComponent<DialogControl>();
        dialog.coinNotEnoughTv = text(dialog.gameObject, "coinNotEnough", false);
        dialog.jieSuoDiKuaiTv = text(dialog.gameObject, "jieSuoDiKuai", false);
        dialog.seedNotEnoughTv = text(dialog.gameObject, "seedNotEnough", false);
        // 引导遮罩在最上层
        UserGuide guide = child(root, "guideParent").AddComponent<UserGuide>();
        // The six step texts all start inactive and carry their 1-based number, so screen() lists
        // only the steps that get activated.
        guide.steps = new GameObject[6];
        for (int i = 0; i < guide.steps.Length; i++)
        {
            Text step = text(guide.gameObject, "step" + (i + 1), false);
            step.text = "引导第" + (i + 1) + "步";
            guide.steps[i] = step.gameObject;
        }
        // Activating the root sends Awake and then OnEnable, a parent's components before its
        // children's. Start and Update come only with the first Engine.Run frame.
        root.SetActive(true);
    }

    /// <summary>
    /// Builds land position+1 with five CanvasGroup panels. LandUnLockControl goes on UnLockLand,
    /// LandPlantControl on LockLandUnPlant and LandRewardControl on LockLandPlantReward, and
    /// WaitLockLand gets none. These controls share the land's LandDataControl and its 0-based
    /// position.
    /// </summary>
    static GameObject land(GameObject form, int position)
    {
        GameObject obj = child(form, "land" + (position + 1));
        LandDataControl data = obj.AddComponent<LandDataControl>();
        data.position = position;
        LandShowControl show = obj.AddComponent<LandShowControl>();
        show.UnLockLand = panel(obj, "UnLockLand");
        show.WaitLockLand = panel(obj, "WaitLockLand");
        show.LockLandPlant = panel(obj, "LockLandPlant");
        show.LockLandPlantReward = panel(obj, "LockLandPlantReward");
        show.LockLandUnPlant = panel(obj, "LockLandUnPlant");
        LandAnimationControl anim = obj.AddComponent<LandAnimationControl>();
        // The tip sits inside the UnLockLand panel, so screen() drops it whenever that panel is at
        // alpha 0.
        anim.unLockTip = child(show.UnLockLand, "unLockTip", false);
        anim.unLockTip.AddComponent<UnLockTipAnim>();
        LandUnLockControl unlock = show.UnLockLand.AddComponent<LandUnLockControl>();
        unlock.position = position;
        unlock.mLandData = data;
        unlock.landAnim = anim;
        unlock.unLockPriceTv = text(show.UnLockLand, "unlockPrice");
        LandPlantControl plant = show.LockLandUnPlant.AddComponent<LandPlantControl>();
        plant.position = position;
        plant.mLandData = data;
        Fruit_Time time = child(show.LockLandPlant, "Fruit_Time").AddComponent<Fruit_Time>();
        time.timeTv = time.gameObject.AddComponent<Text>();
        LandRewardControl reward = show.LockLandPlantReward.AddComponent<LandRewardControl>();
        reward.position = position;
        reward.mLandData = data;
        reward.getFruit = child(obj, "getFruit", false);
        reward.getFruit2 = child(obj, "getFruit2", false);
        return obj;
    }

    /// <summary>
    /// Parenting comes before SetActive so activeInHierarchy already counts the parent; under the
    /// inactive root nothing is enabled yet.
    /// </summary>
    static GameObject child(GameObject parent, string name, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// A new CanvasGroup starts at alpha 1 and interactable, so every panel counts as shown until
    /// something changes it.
    /// </summary>
    static GameObject panel(GameObject parent, string name)
    {
        GameObject obj = child(parent, name);
        obj.AddComponent<CanvasGroup>();
        return obj;
    }

    static Text text(GameObject parent, string name, bool active = true)
    {
        return child(parent, name, active).AddComponent<Text>();
    }

    /// <summary>
    /// Taps the button ("unlock", "plant" or "reward") of land n (1 to 9) and runs a frame;
    /// false, and nothing tapped, where its panel is not interactable.
    /// </summary>
    public bool tap(string button, int n)
    {
        // n is 1-based, and a value outside 1 to 9 throws IndexOutOfRangeException, so Program
        // checks the range first.
        LandShowControl show = lands[n - 1].GetComponent<LandShowControl>();
        // Any button name other than unlock or plant selects the reward panel.
        GameObject obj = button == "unlock" ? show.UnLockLand : button == "plant" ? show.LockLandUnPlant : show.LockLandPlantReward;
        if (!obj.GetComponent<CanvasGroup>().interactable)
        {
            return false;
        }
        // 面板上的那个按钮
        obj.GetComponent<LandUnLockControl>()?.onClickUnLockPlant();
        // No panel that land() builds carries more than one of these three controls, so at most
        // one handler runs.
        obj.GetComponent<LandPlantControl>()?.onClickPlantFruit();
        obj.GetComponent<LandRewardControl>()?.onClickRewardFruit();
        // Engine.Run(0) still runs one frame, so Update-driven effects of the tap are in place
        // before the screen is printed.
        Engine.Run(0);
        return true;
    }

    /// <summary>
    /// Each active object not hidden by a CanvasGroup at alpha 0, indented under its parent, with its Text.
    /// </summary>
    public string screen()
    {
        StringBuilder sb = new StringBuilder();
        print(root.transform, "", sb);
        return sb.ToString();
    }

    /// <summary>
    /// Returning on an inactive object, or one whose own CanvasGroup has alpha 0, drops its whole
    /// subtree. Children print in parenting order, two spaces deeper per level, e.g. "    land1"
    /// under "  Form_land".
    /// </summary>
    static void print(Transform t, string indent, StringBuilder sb)
    {
        CanvasGroup group = t.GetComponent<CanvasGroup>();
        if (!t.gameObject.activeSelf || (group != null && group.alpha == 0))
        {
            return;
        }
        Text tv = t.GetComponent<Text>();
        sb.AppendLine(indent + t.gameObject.name + (tv != null ? ": " + tv.text : ""));
        foreach (Transform c in t)
        {
            print(c, indent + "  ", sb);
        }
    }
}
