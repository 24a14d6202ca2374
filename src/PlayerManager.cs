/*
 * Keeps a pool of player objects loaded from a prefab resource, fires them one after another from
 * a fixed launch point, and decides when the next turn may start. Awake stores the static instance
 * and runs Init, which records the launch position and creates the starting number of hidden
 * players. LauchPlayer fires the first player and arms Update, which fires each remaining player
 * after the wait interval and updates the level panel's remaining count. RefreshLaunchState
 * reopens launching only once no player is active, then may show the gift panel, add hidden
 * players and spawn a new enemy row.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;
    private const string playerPath = "Prefabs/Player/Player";

    //玩家发射数量标记
    private int mPlayerNum;
    // 多少个球球枪
    public int originalPlayerNum = 10;

    // 是否可以发射
    private bool mCanLaunch = true;
    /// <summary>
    /// Counts players made by Init or AddPlayer; DestroyAllPlayer does not lower it.
    /// </summary>
    public int pPlayerNum
    {
        get { return mPlayerNum; }
    }
    public bool pCanLaunch
    {
        get { return mCanLaunch; }
    }

    // 是否正在发射
    private bool isLaunching;
    /// <summary>
    /// Index in playerList of the next player to fire; list order is firing order.
    /// </summary>
    private int launchIndex;
    private float time;
    private Vector2 launchDir;
    public Transform lauchTran;

    private Vector3 mLaunchPos;
    public Vector3 pLaunchPos
    {
        get { return mLaunchPos; }
    }

    // 发射之间的间隔
    private float waitTime = 0.5f;

    /// <summary>
    /// Reset to zero at each launch; nothing in this class increases it.
    /// </summary>
    public int hasTouchBottomNum;

    // 玩家父物体
    public Transform playerParent;

    public List<Player> playerList = new List<Player>();

    private bool isShowArrowAnin;

    private void Awake()
    {
        Instance = this;

        Init();
    }

    public void Init()
    {
        // Must run before the loop, because CreatePlayer places each new player at this position.
        mLaunchPos = lauchTran.position;

        mPlayerNum = originalPlayerNum;

        for (int i = 0; i < mPlayerNum; ++i)
        {
            Player p = CreatePlayer();
            p.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 创建一个玩家
    /// </summary>
    public Player CreatePlayer()
    {
        GameObject playerObj = Instantiate(Resources.Load(playerPath)) as GameObject;
        Player player = playerObj.GetComponent<Player>();
        if (player == null)
        {
            player = playerObj.AddComponent<Player>();
        }
        player.transform.parent = playerParent;
        player.transform.position = mLaunchPos;
        player.transform.rotation = Quaternion.identity;
        player.transform.localScale = Vector3.one;

        // New players go to the end of the list, so players added later fire last.
        playerList.Add(player);
        return player;
    }

    // 发射球球枪
    public void LauchPlayer(Vector2 dir)
    {
        // 不能发射了
        mCanLaunch = false;

        isLaunching = true;
        launchDir = dir;
        hasTouchBottomNum = 0;
        GameManager.Instance.pLaunchTime += 1;
        // 第一个发射
        playerList[0].Lauch(dir, mLaunchPos);
        launchIndex = 1;

        GameManager.Instance.GetUIPanel<GameLevelPanel>().Refresh(playerList.Count - 1);
    }

    // 刷新发射状态
    public void RefreshLaunchState()
    {
        mCanLaunch = true;
        for (int i = 0; i < playerList.Count; ++i)
        {
            // Any player still active keeps launching closed.
            if (playerList[i].gameObject.activeInHierarchy)
            {
                mCanLaunch = false;
                break;
            }
        }
        // 可以发射
        if (mCanLaunch)
        {
            GameManager.Instance.GetUIPanel<GameLevelPanel>().Refresh(playerList.Count);

            ShowGiftPanel();
            ShowAddSuccess();

            EnemyManager.Instance.CreateOneRowEnemy();
        }
    }

    // 增加一个球
    public Player AddPlayer(Vector3 pos)
    {
        mPlayerNum += 1;
        Player p = CreatePlayer();
        // Replaces the launch position that CreatePlayer set.
        p.transform.position = pos;
        return p;
    }

    public void AddHidePlayer(int num)
    {
        for (int i = 0; i < num; ++i)
        {
            Player p = AddPlayer(Vector3.zero);
            p.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (isLaunching)
        {
            if (launchIndex < playerList.Count)
            {
                time += Time.deltaTime;

                // With waitTime 0.5, the arrow animation starts once time passes 0.32 s, about
                // 0.18 s before each shot; the flag lets it play only once per interval.
                if (time > waitTime - 0.18f && !isShowArrowAnin)
                {
                    GameManager.Instance.GetUIPanel<GameLevelPanel>().ArrowShootAnimate();
                    isShowArrowAnin = true;
                }

                if (time > waitTime)
                {
                    time = 0;
                    isShowArrowAnin = false;
                    playerList[launchIndex].Lauch(launchDir, mLaunchPos);
                    ++launchIndex;

                    // With 10 players, launchIndex is 2 after the second shot, so the panel shows
                    // 8.
                    GameManager.Instance.GetUIPanel<GameLevelPanel>().Refresh(playerList.Count - launchIndex);
                }
            }
            else
            {
                // Reached once every player has fired; it stops further firing until the next
                // LauchPlayer call.
                launchIndex = 0;
                isLaunching = false;
            }
        }
    }

    // 销毁所有玩家球球枪
    public void DestroyAllPlayer()
    {
        for(int i = 0;i < playerList.Count;++i)
        {
            Destroy(playerList[i].gameObject);
        }
        // Clearing after the destroy loop leaves no references to destroyed objects.
        playerList.Clear();
    }

    private void ShowGiftPanel()
    {
        // 滞后一个球
        int overdueBallNum = 2;
        int maxGiftRound = 5;
        // The panel can open only on launches 2, 7, 12 and 17, since at 22 the quotient reaches 4.
        // It also needs the free-drop count to be below its total.
        if (GameManager.Instance.pLaunchTime / 5 < maxGiftRound - 1
            && GameManager.Instance.pLaunchTime % 5 == overdueBallNum
            && GameManager.Instance.pCurDropFreeTotalTimes < GameManager.Instance.pDropFreeTotalTimes)
        {
            GiftPanel giftPanel = GameManager.Instance.GetUIPanel<GiftPanel>();
            // The count rises only when the panel actually opens, not when it is already showing.
            if (giftPanel && !giftPanel.gameObject.activeInHierarchy)
            {
                giftPanel.gameObject.SetActive(true);
                GameManager.Instance.pCurDropFreeTotalTimes += 1;
            }
        }
    }

    private void ShowAddSuccess()
    {
        GameLevelPanel gameLevelPanel = GameManager.Instance.GetUIPanel<GameLevelPanel>();
        if (gameLevelPanel)
        {
            if (gameLevelPanel.gameObject.activeInHierarchy)
            {
                if (gameLevelPanel.pBtnAdAddPlayerNum > 0)
                {
                    // Players added here stay hidden and take their turn at the next launch.
                    PlayerManager.Instance.AddHidePlayer(gameLevelPanel.pBtnAdAddPlayerNum);
                    gameLevelPanel.AddPlayerSuccess(gameLevelPanel.pBtnAdAddPlayerNum);
                }
            }
        }
    }
}
