using UnityEngine;

// 免费礼物界面
public class GiftPanel : MonoBehaviour
{
}
