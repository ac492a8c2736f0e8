using UnityEngine;

/// <summary>
/// 可以加速，并且都是当前的土地
/// </summary>
public class LandSpeedControl : MonoBehaviour
{
    public int position=-1;
}
