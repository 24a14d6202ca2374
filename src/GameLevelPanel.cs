/*
 * Ad balls are counted in mBtnAdAddPlayerNum. Each click adds adAddPlayerNum, and AddPlayerSuccess
 * subtracts the number actually added, then redraws the ball count from PlayerManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLevelPanel : MonoBehaviour
{
    // 球数文字
    public Text playerNumText;
    // 发射箭头动画
    public Animation arrowAnimation;
    // 广告按钮每次加几个球
    public int adAddPlayerNum = 5;

    // 广告按钮排队的球
    private int mBtnAdAddPlayerNum;
    public int pBtnAdAddPlayerNum
    {
        get { return mBtnAdAddPlayerNum; }
    }

    public void Refresh(int num)
    {
        playerNumText.text = num.ToString();
    }

    public void ArrowShootAnimate()
    {
        arrowAnimation.Play();
    }

    // 广告按钮：下一轮结束时加球
    public void OnBtnAdAddPlayerClick()
    {
        mBtnAdAddPlayerNum += adAddPlayerNum;
    }

    // 球已加上
    public void AddPlayerSuccess(int num)
    {
        // There is no lower bound. One click queues 5, and AddPlayerSuccess(5) brings the count
        // back to 0.
        mBtnAdAddPlayerNum -= num;
        Refresh(PlayerManager.Instance.pPlayerNum);
    }
}
