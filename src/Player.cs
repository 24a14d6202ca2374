/*
 * A ball moves by velocity × deltaTime on each Update and bounces off the side walls and the top.
 * Once it falls to launch height, it hides itself and reports to PlayerManager.
 */
using UnityEngine;

// 球球枪：直线飞行，碰墙反弹，落回发射高度时隐藏
public class Player : MonoBehaviour
{
    // 飞行速度
    public float speed = 10f;
    // 左右墙和顶部
    public float leftWall = -3f;
    public float rightWall = 3f;
    public float topWall = 5f;

    private Vector2 mVelocity;

    public void Lauch(Vector2 dir, Vector3 pos)
    {
        transform.position = pos;
        // Direction (1, 2) normalizes to about (0.447, 0.894), which at speed 10 gives a velocity
        // of about (4.47, 8.94).
        mVelocity = dir.normalized * speed;
        gameObject.SetActive(true);
    }

    private void Update()
    {
        Vector3 pos = transform.position;
        pos.x += mVelocity.x * Time.deltaTime;
        pos.y += mVelocity.y * Time.deltaTime;
        transform.position = pos;

        // 碰墙反弹
        if ((pos.x < leftWall && mVelocity.x < 0) || (pos.x > rightWall && mVelocity.x > 0))
        {
            // Flips only while still heading outward, so a ball that has passed the wall is not
            // flipped back every frame.
            mVelocity.x = -mVelocity.x;
        }
        if (pos.y > topWall && mVelocity.y > 0)
        {
            mVelocity.y = -mVelocity.y;
        }

        // 落回发射高度
        if (mVelocity.y < 0 && pos.y <= PlayerManager.Instance.pLaunchPos.y)
        {
            // Once hidden, the ball gets no more Update calls, so it adds to hasTouchBottomNum
            // only once per launch.
            gameObject.SetActive(false);
            PlayerManager.Instance.hasTouchBottomNum += 1;
            PlayerManager.Instance.RefreshLaunchState();
        }
    }
}
