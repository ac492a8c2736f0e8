/*
 * Changes one land's shared LandEntity, fetched by position from the LandListDataControl
 * singleton, to unlock, plant or harvest. Each of these returns false and changes nothing when its
 * check fails. Unlocking spends coins through CoinNumControl, which notifies coin listeners. None
 * of the three redraws anything; updateMyLand asks the LandShowControl on the same object to do
 * that.
 */
using UnityEngine;

/// <summary>
/// 当前地块的数据操作：解锁、种植、收获
/// </summary>
public class LandDataControl : MonoBehaviour
{
    public int position;

    public LandEntity getMyLandEntity
    {
        get { return LandListDataControl.GetIns().getLandData(position); }
    }

    /// <summary>
    /// 金币足够则扣除解锁价格并解锁
    /// </summary>
    public bool setLockLandData(int position)
    {
        // This uses the position parameter, not the field, so a caller can change any land.
        LandEntity entity = LandListDataControl.GetIns().getLandData(position);
        // Equal coins are enough: 50 coins against a price of 50 leaves 0 and unlocks the land.
        if (CoinNumControl.GetIns().getMyCoin < entity.unlockPrice)
        {
            return false;
        }
        CoinNumControl.GetIns().getMyCoin -= entity.unlockPrice;
        entity.status = 1;
        return true;
    }

    /// <summary>
    /// 有种子则种下一颗，开始倒计时
    /// </summary>
    public bool setPlantFruitData(int position)
    {
        LandEntity entity = LandListDataControl.GetIns().getLandData(position);
        if (entity.seedNum <= 0)
        {
            return false;
        }
        entity.seedNum -= 1;
        entity.status = 2;
        // The countdown restarts at the full growth time, and Fruit_Time.initTime picks this value
        // up.
        entity.countDownSecond = entity.second;
        return true;
    }

    /// <summary>
    /// 果实成熟则收获，土地空闲
    /// </summary>
    public bool setRewardFruitData(int position)
    {
        LandEntity entity = LandListDataControl.GetIns().getLandData(position);
        if (entity.status != 3)
        {
            return false;
        }
        // Only a ripe land reaches this point; it gains one fruit and goes back to idle with no
        // countdown.
        entity.fruitNum += 1;
        entity.status = 1;
        entity.countDownSecond = 0;
        return true;
    }

    public void updateMyLand()
    {
        GetComponent<LandShowControl>().updateLand();
    }
}
