using System;

/// <summary>
/// 一块土地的数据，字段名与地块列表json一致
/// </summary>
[Serializable]
public class LandEntity
{
    public int id;
    public int unlockPrice;
    public int seedPrice;
    public int second;
    public int countDownSecond;
    //0 未解锁 1 已解锁空闲 2 种植中 3 可收获 4 待解锁
    public int status;
    public int seedNum;
    public int cloudSecond;
    public int guideStatus;
    public int fruitNum;
    public int acceleratorsNum;
}
