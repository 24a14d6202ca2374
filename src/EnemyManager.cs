/*
 * Enemies live in enemyList, and Instance points to whichever EnemyManager woke last. Each
 * CreateOneRowEnemy call first moves every enemy down by enemySpace. It then adds rowEnemyNum new
 * enemies, stepping right from rowStartTran. Example: with a start of (-2, 4) and space 1, the
 * first row is x = -2 to 2 at y 4; the next call drops it to y 3.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public static EnemyManager Instance;
    private const string enemyPath = "Prefabs/Enemy/Enemy";

    // 每行敌人数
    public int rowEnemyNum = 5;
    // 敌人间距，也是行距
    public float enemySpace = 1f;
    // 新一行的起点
    public Transform rowStartTran;

    public List<GameObject> enemyList = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }

    // 已有敌人下移一行，顶部生成新一行
    public void CreateOneRowEnemy()
    {
        for (int i = 0; i < enemyList.Count; ++i)
        {
            Vector3 pos = enemyList[i].transform.position;
            pos.y -= enemySpace;
            enemyList[i].transform.position = pos;
        }

        for (int i = 0; i < rowEnemyNum; ++i)
        {
            // This method only appends, so the list grows by rowEnemyNum per call.
            GameObject enemy = Instantiate(Resources.Load(enemyPath)) as GameObject;
            Vector3 pos = rowStartTran.position;
            pos.x += i * enemySpace;
            enemy.transform.position = pos;
            enemyList.Add(enemy);
        }
    }
}
