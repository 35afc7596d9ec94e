/*
 * Runs a per-level countdown and the HUD. Start picks the time limit for the loaded scene index
 * and resets the shared static flags. Each frame, Update refreshes the checkpoint and cash text,
 * handles a click on the pause button, ticks the timer and raises the time-up dialog. Pausing sets
 * timeScale to zero and sets the static isGamePaused flag, which also stops the countdown.
 */
using System.Collections;
using UnityEngine;

public class TimeController : MonoBehaviour {

    public TextMesh timeTM;
    public float timeToCompleteLevel;
    public static bool isTimeOver;
    public static bool isGamePaused;
    /// <summary>
    /// Seconds allowed per scene index; entries 0 to 2 are zero, so scene index 3 starts with 180
    /// seconds.
    /// </summary>
    private int[] timeToCompleteLevels = new int[] { 0, 0, 0, 180, 210, 240, 270, 300, 180, 180, 180, 180, 180, 180, 180, 180, 180, 180, 180, 180, 180, 180 };
    public GameObject buttonPaused;
    public GameObject refresh;
    public TextMesh score;
    public TextMesh CheckPoint;
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    bool checkIt;
    public GameObject Canvus;
    public static int Check_Point;

    // Use this for initialization
    void Start()
    {
        Check_Point = 0;
        refresh.SetActive(true);
        GetComponent<AudioSource>().loop = true;
        // The scene index must fall inside this table; with 22 entries, index 22 or above throws.
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        checkIt = false;
        isTimeOver = false;
        isGamePaused = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Application.loadedLevel == 3)
        {
            CheckPoint.text = "CheckPoint [" + Check_Point + "/2]";
        }

        else if (Application.loadedLevel == 4)
        {
            CheckPoint.text = "CheckPoint [" + Check_Point + "/4]";
        }
        else if (Application.loadedLevel == 5)
        {
            CheckPoint.text = "CheckPoint [" + Check_Point + "/5]";
        }
        else if (Application.loadedLevel == 6)
        {
            CheckPoint.text = "CheckPoint [" + Check_Point + "/6]";
        }
        else if (Application.loadedLevel == 7)
        {
            CheckPoint.text = "CheckPoint [" + Check_Point + "/8]";
        }

        score.text = PlayerPrefs.GetInt("Cash").ToString();
        ray = cam.ScreenPointToRay(Input.mousePosition);

        // Only a hit on the pause button's own collider object counts, not a hit on its children.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.gameObject == buttonPaused)
        {

            GetComponent<GameDialogs>().Dia_Paused(true);
            isGamePaused = true;
            buttonPaused.SetActive(false);
            Canvus.SetActive(false);
            Time.timeScale = 0;
        }



        if (timeToCompleteLevel >= 0 && !isGamePaused) {
            timeToCompleteLevel -= Time.deltaTime;
        }

        // isTimeOver keeps the dialog to a single call until Start resets the flag.
        if (timeToCompleteLevel < 0 && !isTimeOver)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
            isTimeOver = true;
        }

        // Casting truncates toward zero, so 179.6 shows "179/180" and -0.4 still shows "0/180".
        timeTM.text = ((int)timeToCompleteLevel).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
    }

    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }
}
