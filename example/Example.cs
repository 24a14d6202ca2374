/*
 * Drives the game without the Unity editor. Scene.Load builds a single scene and keeps the level
 * panel, gift panel and UIImage in static fields that the tests read as well. The loop then fires
 * three volleys. For each one it steps Engine.Frame in 0.02 s frames until pCanLaunch is true,
 * then prints the counts.
 */
#:project ../src/Game.csproj
// 代替 Unity 搭场景、逐帧运行，代替玩家发射三轮
using System;
using UnityEngine;
using UnityEngine.UI;

Scene.Load();
PlayerManager players = PlayerManager.Instance;
// Queues adAddPlayerNum (5) extra balls before the first volley.
Scene.level.OnBtnAdAddPlayerClick();
for (int round = 1; round <= 3; ++round)
{
    players.LauchPlayer(new Vector2(1, 2));
    // Exits only when pCanLaunch turns true; if it never does, this loop spins forever.
    while (!players.pCanLaunch)
    {
        Engine.Frame(0.02f);
    }
    Console.WriteLine($"volley {round}: count {Scene.level.playerNumText.text}, balls {players.playerList.Count}, enemies {EnemyManager.Instance.enemyList.Count}, gift panel open {Scene.gift.activeSelf}");
}

Scene.image.SetColor(new Color(1, 0, 0, 1));
Scene.image.SetSprit(new Sprite { size = new Vector2(64, 48) });
Scene.image.ResetSize();
Vector2 size = Scene.image.GetComponent<RectTransform>().sizeDelta;
Console.WriteLine($"UIImage: {Scene.image.image.color}, size {size.x} x {size.y}");

// Unity 会加载的场景，测试也用它
public static class Scene
{
    public static GameLevelPanel level;
    public static GameObject gift;
    public static UIImage image;

    public static void Load()
    {
        Engine.NewScene();
        GameObject scene = new GameObject("Scene");
        // The scene stays inactive while fields are wired, because the stub calls Awake from
        // AddComponent and skips inactive objects. Awake therefore runs once, at SetActive(true),
        // after everything is set.
        scene.SetActive(false);
        level = scene.AddComponent<GameLevelPanel>();
        level.playerNumText = scene.AddComponent<Text>();
        level.arrowAnimation = scene.AddComponent<Animation>();
        gift = new GameObject("GiftPanel");
        gift.SetActive(false);
        scene.AddComponent<GameManager>().uiPanelList.AddRange(new MonoBehaviour[] { level, gift.AddComponent<GiftPanel>() });
        EnemyManager enemies = scene.AddComponent<EnemyManager>();
        enemies.rowStartTran = new GameObject("RowStart").transform;
        enemies.rowStartTran.position = new Vector3(-2, 4, 0);
        PlayerManager players = scene.AddComponent<PlayerManager>();
        // The balls launch from the scene's transform, which is at (0, -4, 0).
        players.lauchTran = players.playerParent = scene.transform;
        scene.transform.position = new Vector3(0, -4, 0);
        scene.AddComponent<RectTransform>();
        scene.AddComponent<Image>().sprite = new Sprite { size = new Vector2(1, 1) };
        image = scene.AddComponent<UIImage>();
        // 场景激活时才调 Awake
        scene.SetActive(true);
    }
}
