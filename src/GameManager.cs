/*
 * Holds the scene's panels plus the launch and free-gift counters, reachable through the static
 * Instance set in Awake.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    // 场景里的界面
    public List<MonoBehaviour> uiPanelList = new List<MonoBehaviour>();

    // 一局最多送几次免费礼物
    public int dropFreeTotalTimes = 4;

    // 已发射轮数
    public int pLaunchTime { get; set; }
    // 已送免费礼物次数
    public int pCurDropFreeTotalTimes { get; set; }
    public int pDropFreeTotalTimes
    {
        get { return dropFreeTotalTimes; }
    }

    private void Awake()
    {
        Instance = this;
    }

    // 取某类界面
    public T GetUIPanel<T>() where T : MonoBehaviour
    {
        // OfType matches subclasses too; returns null when no panel of that type is registered.
        return uiPanelList.OfType<T>().FirstOrDefault();
    }
}
