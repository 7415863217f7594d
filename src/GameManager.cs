/*
 * Owns the paused state read by enemies and touch dragging. It switches between the gameplay UI
 * and the pause or upgrade menus while freezing Time.timeScale.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public GameObject PauseMenuCanvas;

    public GameObject BaseButtons;
    public GameObject BaseValues;
    public GameObject UpgradeMenu;

    private bool paused;
    public bool Paused
    {
        get { return paused; }
    } 

    private static GameManager instance;

    /// <summary>
    /// Found lazily on first access and then cached, so other scripts reach the scene's manager
    /// through this property.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GameManager>();
            }
            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        PauseMenuCanvas.SetActive(false);
        UpgradeMenu.SetActive(false);

        paused = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the flag set as long as the upgrade menu is visible.
        if (UpgradeMenu.activeSelf == true)
        {
            paused = true;
        }
	}

    public void PauseGame()
    {
        paused = true;
        PauseMenuCanvas.SetActive(true);
        // A time scale of 0 halts physics and scaled timers, but Update still runs, so scripts
        // also check Paused.
        Time.timeScale = 0;

        BaseButtons.SetActive(false);
        BaseValues.SetActive(false);

    }

    public void Upgrade()
    {
        paused = true;
        UpgradeMenu.SetActive(true);
        Time.timeScale = 0;

        BaseButtons.SetActive(false);
        BaseValues.SetActive(false);
    }

    public void Resume()
    {
        paused = false;
        PauseMenuCanvas.SetActive(false);
        UpgradeMenu.SetActive(false);
        // Restores normal time. Without this, scaled waits and physics would stay frozen.
        Time.timeScale = 1;

        BaseButtons.SetActive(true);
        BaseValues.SetActive(true);
    }
}
