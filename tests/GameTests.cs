/*
 * Each test starts from a new Scene.Load, drives time with Engine.Frame, and checks ball, enemy
 * and panel state.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    private PlayerManager mPlayers;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a fresh scene; Engine.NewScene
    /// drops the previous test's behaviours.
    /// </summary>
    public GameTests()
    {
        Scene.Load();
        mPlayers = PlayerManager.Instance;
    }

    private void Play(float seconds)
    {
        // Runs 100 frames of 0.01 s per second, so Play(20) is 2000 frames.
        for (int i = 0; i < seconds * 100; ++i)
        {
            Engine.Frame(0.01f);
        }
    }

    private void Volley()
    {
        mPlayers.LauchPlayer(new Vector2(1, 2));
        // Allows 20 s for every ball to come back.
        Play(20);
        Assert.True(mPlayers.pCanLaunch);
    }

    [Fact]
    public void AwakePoolsHiddenBalls()
    {
        // Expects a pool of 10 hidden balls, all at the scene position.
        Assert.Equal(10, mPlayers.playerList.Count);
        Assert.All(mPlayers.playerList, p => Assert.False(p.gameObject.activeSelf));
        Assert.All(mPlayers.playerList, p => Assert.Equal(new Vector3(0, -4, 0), p.transform.position));
    }

    [Fact]
    public void VolleyFiresABallEveryHalfSecond()
    {
        mPlayers.LauchPlayer(new Vector2(1, 2));
        Assert.True(mPlayers.playerList[0].gameObject.activeSelf);
        Assert.Equal("9", Scene.level.playerNumText.text);
        Play(0.3f);
        // The second shot is due at 0.5 s, so the arrow has not played by 0.3 s but has by 0.4 s.
        Assert.False(Scene.level.arrowAnimation.isPlaying);
        Play(0.1f);
        Assert.True(Scene.level.arrowAnimation.isPlaying);
        Assert.False(mPlayers.playerList[1].gameObject.activeSelf);
        Play(0.15f);
        // By 0.55 s the second ball is out and the count has dropped from 10 to 8.
        Assert.True(mPlayers.playerList[1].gameObject.activeSelf);
        Assert.Equal("8", Scene.level.playerNumText.text);
    }

    [Fact]
    public void VolleyEndsWhenAllAreBack()
    {
        Scene.level.OnBtnAdAddPlayerClick();
        Volley();
        // All 10 balls return. The 5 queued ad balls then raise the count to 15 but stay hidden
        // until the next volley.
        Assert.Equal(10, mPlayers.hasTouchBottomNum);
        Assert.Equal("15", Scene.level.playerNumText.text);
        Assert.False(mPlayers.playerList[14].gameObject.activeSelf);
        Assert.False(Scene.gift.activeSelf);
        Volley();
        Assert.Equal(15, mPlayers.hasTouchBottomNum);
        Assert.Equal("15", Scene.level.playerNumText.text);
        // Two rows exist by now: the first row has moved down to y 3 and the second sits at y 4.
        Assert.Equal(3, EnemyManager.Instance.enemyList[4].transform.position.y);
        Assert.Equal(4, EnemyManager.Instance.enemyList[9].transform.position.y);
        Assert.True(Scene.gift.activeSelf);
        // 开着时不再计数，送完后不再打开
        GameManager gameManager = GameManager.Instance;
        gameManager.pLaunchTime = 6;
        Volley();
        Assert.Equal(1, gameManager.pCurDropFreeTotalTimes);
        Scene.gift.SetActive(false);
        gameManager.dropFreeTotalTimes = 1;
        gameManager.pLaunchTime = 11;
        Volley();
        Assert.False(Scene.gift.activeSelf);
    }

    [Fact]
    public void AddPlayerAddsABallAtPos()
    {
        // AddPlayer returns the new ball at the given spot, taking the count from 10 to 11.
        Assert.Equal(Vector3.one, mPlayers.AddPlayer(Vector3.one).transform.position);
        Assert.Equal(11, mPlayers.pPlayerNum);
    }

    [Fact]
    public void DestroyAllPlayer()
    {
        Player[] balls = mPlayers.playerList.ToArray();
        mPlayers.DestroyAllPlayer();
        // Relies on the stub's bool conversion, which is false for any object that Destroy has
        // flagged.
        Assert.All(balls, p => Assert.False(p.gameObject));
        Assert.Empty(mPlayers.playerList);
    }

    [Fact]
    public void UIImageSetters()
    {
        // One frame runs first so that every behaviour's Start has been called.
        Engine.Frame(0.01f);
        Scene.image.SetColor(new Color(1, 0, 0, 1));
        Assert.Equal(new Color(1, 0, 0, 1), Scene.image.image.color);
        Scene.image.SetSprit(new Sprite { size = new Vector2(64, 48) });
        Scene.image.ResetSize();
        Assert.Equal(new Vector2(64, 48), Scene.image.GetComponent<RectTransform>().sizeDelta);
        Scene.image.SetSprit(null);
        Scene.image.ResetSize();
        // With no sprite set, ResetSize falls back to the 1 × 1 size of the Image sprite created
        // in Scene.Load.
        Assert.Equal(new Vector2(1, 1), Scene.image.GetComponent<RectTransform>().sizeDelta);
    }
}
