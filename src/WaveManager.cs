/*
 * Runs a fixed, timed script of enemy waves. The Start coroutine walks through eight waves in
 * order. For each phase it sets WaveNumber, schedules one of the Zombie spawn methods with
 * InvokeRepeating, waits, and then calls CancelInvoke before the next phase. At the start of each
 * wave it briefly shows the _WaveCR banner. Each spawn method instantiates an Enemy prefab at a
 * random SpawnPoints transform, choosing the prefab from a fixed index range. Update toggles
 * _WaveManager with the pause state and refreshes the wave labels from WaveNumber every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class WaveManager : MonoBehaviour
{
    /// <summary>
    /// Every spawn picks one of these uniformly, so at least one entry is required.
    /// </summary>
    public Transform[] SpawnPoints;
    /// <summary>
    /// The spawn methods use prefab indices 0 to 4, so five entries are needed once Zombie_5 or
    /// Zombie_1_2_3_4_5 runs.
    /// </summary>
    public GameObject[] Enemy;

    public GameObject _WaveCR;
    public GameObject _WaveManager;
    public Text[] WaveTitle;
    public Text[] CurrentWave;

    public int WaveNumber;

    /// <summary>
    /// Wave descriptions indexed by WaveNumber minus one; eight entries are needed.
    /// </summary>
    public string[] Waves;

    /// <summary>
    /// IncomingTime is the delay before the first spawn of a phase, and TimeGape is the interval
    /// between later spawns. Both are in seconds, as passed to InvokeRepeating.
    /// </summary>
    float IncomingTime;
    float TimeGape;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the yields below pace the whole script.
    /// Example for wave 1: spawns occur at about 1.5 s and then every 4 s, and the banner shows
    /// from 1 s to 3 s. CancelInvoke at 33 s then stops the phase after about eight spawns (1.5,
    /// 5.5, ..., 29.5).
    /// </summary>
    IEnumerator Start()
    {
        _WaveManager.SetActive(true);
        _WaveCR.SetActive(false);
       
        WaveNumber = 1;
        IncomingTime = 1.5f;
        TimeGape = 4f;
        InvokeRepeating("Zombie_1", IncomingTime, TimeGape);

        // The banner appears one second into the wave and is hidden two seconds later; the spawn
        // schedule keeps running across these waits.
        yield return new WaitForSeconds(1);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(30);
        // CancelInvoke with no argument stops every pending Invoke on this component, which is
        // what ends a phase; the next InvokeRepeating starts a fresh schedule.
        CancelInvoke();

        // Wave 2 lasts 1 + 2 + 15 + 75 + 20 = 113 seconds across three phases, and WaveNumber
        // stays 2 throughout.
        WaveNumber = 2;

        IncomingTime = 1.5f;
        TimeGape = 3.8f;
        InvokeRepeating("Zombie_1", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(15);
        CancelInvoke();

        // Phases after the first in a wave start spawning after only 0.2 s, so enemies keep coming
        // almost without a gap after the previous CancelInvoke.
        IncomingTime = 0.2f;
        TimeGape = 3.6f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);

        yield return new WaitForSeconds(75);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 4f;
        InvokeRepeating("Zombie_2", IncomingTime, TimeGape);
        yield return new WaitForSeconds(20);
        CancelInvoke();

        WaveNumber = 3;

        IncomingTime = 1.5f;
        TimeGape = 3.6f;
        InvokeRepeating("Zombie_2", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(15f);

        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3.8f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);
        yield return new WaitForSeconds(80);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 4f;
        InvokeRepeating("Zombie_3", IncomingTime, TimeGape);
        yield return new WaitForSeconds(15);
        CancelInvoke();

        WaveNumber = 4;

        IncomingTime = 1.5f;
        TimeGape = 3.4f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(50f);

        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3.4f;
        InvokeRepeating("Zombie_3", IncomingTime, TimeGape);
        yield return new WaitForSeconds(30);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 2.8f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);
        yield return new WaitForSeconds(20);
        CancelInvoke();

        WaveNumber = 5;

        IncomingTime = 1.5f;
        TimeGape = 3.4f;
        InvokeRepeating("Zombie_2", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(30f);

        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3.2f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);
        yield return new WaitForSeconds(50);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3.6f;
        InvokeRepeating("Zombie_3", IncomingTime, TimeGape);
        yield return new WaitForSeconds(15);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 5f;
        InvokeRepeating("Zombie_4", IncomingTime, TimeGape);
        yield return new WaitForSeconds(45);
        CancelInvoke();

        WaveNumber = 6;

        IncomingTime = 1.5f;
        TimeGape = 5f;
        InvokeRepeating("Zombie_4", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(20f);

        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3.4f;
        InvokeRepeating("Zombie_3", IncomingTime, TimeGape);
        yield return new WaitForSeconds(30);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 2.6f;
        InvokeRepeating("Zombie_1_2", IncomingTime, TimeGape);
        yield return new WaitForSeconds(50);
        CancelInvoke();

        IncomingTime = 0.2f;
        TimeGape = 3f;
        InvokeRepeating("Zombie_1_2_3", IncomingTime, TimeGape);
        yield return new WaitForSeconds(80);
        CancelInvoke();

        WaveNumber = 7;

        IncomingTime = 1.5f;
        TimeGape = 3f;
        InvokeRepeating("Zombie_4", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(70f);

        CancelInvoke();

        WaveNumber = 8;

        IncomingTime = 1.5f;
        TimeGape = 5f;
        InvokeRepeating("Zombie_5", IncomingTime, TimeGape);

        yield return new WaitForSeconds(1f);
        _WaveCR.SetActive(true);

        yield return new WaitForSeconds(2);
        _WaveCR.SetActive(false);

        yield return new WaitForSeconds(70f);

        CancelInvoke();


        // The coroutine never cancels this last phase. After wave 8's timed phase, enemies of all
        // five kinds keep spawning every 3 seconds once the coroutine ends.
        IncomingTime = 0.2f;
        TimeGape = 3f;
        InvokeRepeating("Zombie_1_2_3_4_5", IncomingTime, TimeGape);


    }
    // Update is called once per frame
    void Update()
    {
        // The two checks are complementary, so each frame _WaveManager is set active exactly when
        // the game is not paused.
        if (GameManager.Instance.Paused)
        {
            _WaveManager.SetActive(false);
        }

        if (!GameManager.Instance.Paused)
        {
            _WaveManager.SetActive(true);
        }

        WaveText();
    }


    public void Zombie_1()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        // Unity's integer Random.Range excludes the maximum but returns min when min equals max,
        // so this always picks Enemy[0]. Likewise, Zombie_2 to Zombie_5 always pick indices 1 to
        // 4.
        int rndEnemy = Random.Range(0, 0);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_1_2()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        // Range(0, 2) yields 0 or 1, mixing the first two prefabs. The mixed methods below follow
        // the same exclusive upper bound, so Range(0, 5) picks any of indices 0 to 4.
        int rndEnemy = Random.Range(0, 2);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_2()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(1, 1);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_3()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(2, 2);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_4()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(3, 3);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_5()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(4, 4);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_2_3()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(1, 3);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_1_2_3()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(0, 3);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    public void Zombie_1_2_3_4_5()
    {
        int rndSpawnPos = Random.Range(0, SpawnPoints.Length);
        int rndEnemy = Random.Range(0, 5);
        Instantiate(Enemy[rndEnemy], SpawnPoints[rndSpawnPos].position, SpawnPoints[rndSpawnPos].rotation);
    }

    /// <summary>
    /// WaveNumber 1 to 8 selects Waves[WaveNumber - 1] and the title "Wave n" for both label
    /// copies, at index 0 and 1. Any other value leaves the labels unchanged. Rewriting them every
    /// frame keeps them in step with the coroutine without callbacks.
    /// </summary>
    void WaveText()
    {
        if(WaveNumber == 1)
        {
            CurrentWave[0].text = Waves[0];
            CurrentWave[1].text = Waves[0];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 2)
        {
            CurrentWave[0].text = Waves[1];
            CurrentWave[1].text = Waves[1];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 3)
        {
            CurrentWave[0].text = Waves[2];
            CurrentWave[1].text = Waves[2];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 4)
        {
            CurrentWave[0].text = Waves[3];
            CurrentWave[1].text = Waves[3];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 5)
        {
            CurrentWave[0].text = Waves[4];
            CurrentWave[1].text = Waves[4];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 6)
        {
            CurrentWave[0].text = Waves[5];
            CurrentWave[1].text = Waves[5];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 7)
        {
            CurrentWave[0].text = Waves[6];
            CurrentWave[1].text = Waves[6];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }

        if (WaveNumber == 8)
        {
            CurrentWave[0].text = Waves[7];
            CurrentWave[1].text = Waves[7];

            WaveTitle[0].text = "Wave " + WaveNumber;
            WaveTitle[1].text = "Wave " + WaveNumber;
        }
    }
}
