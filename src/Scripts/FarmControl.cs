/*
 * Keeps the id of the last clicked land in one field, which stays -1 until something sets it.
 */
using UnityEngine;

/// <summary>
/// 农场：记录最后点击的土地
/// </summary>
public class FarmControl : MonoBehaviour
{
    private int onclickLandId = -1;

    public int setOnclickLandId
    {
        get { return onclickLandId; }
        set { onclickLandId = value; }
    }
}
