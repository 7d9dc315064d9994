/*
 * Spawns countPerSecond rounds per second, spread across frames. If duration is set, it spawns for
 * that many seconds, then deactivates its object and may destroy it. GetParticleCount tracks how
 * many were spawned in the current second, so frame rate does not change the total.
 */
using UnityEngine;

public class LoopParticleSpawner : ParticleSpawner
{
    public int countPerSecond = 1;
    public float duration = -1;
    public bool autoDestroy = false;

    float timer;
    float spawnTimer;
    int loopNum;
    int spawnCount;

    void OnEnable()
    {
        timer = 0f;
        spawnTimer = 0f;
        loopNum = 0;
        spawnCount = 0;
    }

    void Update()
    {
        var dt = Time.deltaTime;
        // A negative duration, the default, means spawn forever.
        if(duration >= 0f)
        {
            if (timer <= duration)
            {
                timer += dt;
            }
            else
            {
                gameObject.active = false;

                if (autoDestroy)
                {
                    GameObject.Destroy(gameObject);
                }
                
                return;
            }
        }
        Spawn(GetParticleCount(dt));
    }

    int GetParticleCount(float deltaTime)
    {
        if(countPerSecond > 0)
        {
            int count = 0;
            spawnTimer += deltaTime;

            if ((int)spawnTimer > loopNum)
            {
                loopNum++;
                count = countPerSecond - spawnCount;
                spawnCount = 0; 
            }

            // Trace with countPerSecond 4: at 0.6 s, (int)(0.6 * 4) = 2 are spawned. At 0.9 s one
            // more brings the total to 3. Crossing 1.1 s first tops up the 1 still missing, then
            // (int)(0.1 * 4) = 0 adds none.
            int newValue = (int) (spawnTimer % 1 * countPerSecond) - spawnCount;
            count += newValue;
            spawnCount += newValue;
            
            return count;
        }
        return 0;
    }
}
