/*
 * Reveals enemy groups one area at a time. Start shows only the first area's enemies and hides all
 * the others. Each call to checkClearArea adds one kill to the current area. When that area's kill
 * count reaches its number of enemies, the next area becomes current and its enemies are shown.
 */
using UnityEngine;

public class Target : MonoBehaviour {

    [System.Serializable]
    public class GP_TargetArea
    {
        public GameObject[] Enemyies;
        public int killEnemy;
    }
    public GP_TargetArea[] GPTargetArea;
    int TotalArea;
    int currentArea;
    void Start()
    {
        TotalArea = GPTargetArea.Length;
        currentArea = 0;

       for (int i = 0; i < TotalArea; i++)
        {
          
            for (int j = 0; j < GPTargetArea[i].Enemyies.Length; j++)
            {
                if (i == 0)
                {
                    GPTargetArea[i].Enemyies[j].SetActive(true);
                }
                else
                {
                    GPTargetArea[i].Enemyies[j].SetActive(false);
                }
            }
        }
    }
    public void checkClearArea()
    {
        GPTargetArea[currentArea].killEnemy++;
        Debug.Log("kill enemy  = " + GPTargetArea[currentArea].killEnemy);
        // For example, with 3 enemies listed, the third call makes killEnemy 3 and moves on to the
        // next area.
        if (GPTargetArea[currentArea].killEnemy>= GPTargetArea[currentArea].Enemyies.Length)
        {
            currentArea = currentArea + 1;
            Debug.Log("currentArea  = " + currentArea);
            if (currentArea < GPTargetArea.Length)
            {
                for (int j = 0; j < GPTargetArea[currentArea].Enemyies.Length;j++)
                {
                    GPTargetArea[currentArea].Enemyies[j].SetActive(true);
                }
            }
          
        }
    }
    
}
