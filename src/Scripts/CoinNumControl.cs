/// <summary>
/// 金币与加速剂（水瓶）数量，金币变化时通知
/// </summary>
public class CoinNumControl
{
    public delegate void OnCoinNumChangeDelegate(int num);

    /// <summary>
    /// Only the coin setter raises this event; changes to the water bottle count notify no one.
    /// </summary>
    public event OnCoinNumChangeDelegate OnVariableChange;

    private int myCoin;
    private int myWaterBottle;
    /// <summary>
    /// 单例实例
    /// </summary>
    private static CoinNumControl instance;
    /// <summary>
    /// 获取单例，如果instance为null，则创建一个出来
    /// </summary>
    public static CoinNumControl GetIns()
    {
        if (instance == null)
        {
            instance = new CoinNumControl();
        }
        return instance;
    }

    public int getMyCoin
    {
        get { return myCoin; }
        set
        {
            myCoin = value;
            // This fires on every assignment, even to the same value, and compound updates go
            // through it too: 100 followed by -= 30 notifies listeners with 70.
            if (OnVariableChange != null)
            {
                OnVariableChange(myCoin);
            }
        }
    }

    public int getMyWaterBottle
    {
        get { return myWaterBottle; }
        // No event here, so listeners never learn of water bottle changes.
        set { myWaterBottle = value; }
    }
}
