using System;

/// <summary>
/// 地块列表json
/// </summary>
[Serializable]
public class LandListEntity
{
    public LandEntity[] landList;
}
