using UnityEngine;
using DG.Tweening;

/// <summary>
/// Start is empty, so this component has no behaviour.
/// </summary>
public class UnLockTipAnim : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
