using UnityEngine;
using UnityEngine.UI;

public class TitleCoinShow : MonoBehaviour
{
    public Text coinNumTv;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the coin count every frame instead of subscribing to changes.
        coinNumTv.text = CoinNumControl.GetIns().getMyCoin.ToString();
    }
}
