/*
 * Puts a land's fruit count from the land list data into the order Text at its position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 首页订单列表：每块土地一项，显示收获的果实数量
/// </summary>
public class OrderControl : MonoBehaviour
{
    public Text[] orderTvs;

    public void editHomeList(int position)
    {
        orderTvs[position].text = LandListDataControl.GetIns().getLandData(position).fruitNum.ToString();
    }
}
