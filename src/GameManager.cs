/*
 * Runs one career-mode level and its menus. Start picks the level and fills the intro box and
 * clock. Ok places the player, turns on that level's root and first enemies, and starts the
 * countdown. Update drives the clock and polls the static flags, and the end routines show a panel
 * and set Time.timeScale to 0. Progress, score, kills and quality are kept in PlayerPrefs. Buttons
 * load scenes by setting LoadingBarScript.LoadingSceneName and showing Loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    //Starting Point
    public GameObject[] StartingPoints;

    //levels
    public GameObject[] lvls;
    public GameObject lastlvl_box;
    public GameObject infobox;
    public Image box_pause, box_gameover,box_lvlCom;
    public GameObject minimap;
    public GameObject Loading;
    public GameObject Player;
    public GameObject gunview;
    //controls
    public static bool stoptime;
    /// <summary>
    /// Update polls gameover_flag and lvlcomp_flag only in career mode, and starttime_flag gates
    /// both the countdown and the pause key. Being static, they keep their values across scene
    /// loads.
    /// </summary>
    public static bool gameover_flag;
    public static bool lvlcomp_flag;
    public static bool starttime_flag;
    public static string mode;
    //text
    public Text msg;
    public  Text tit;
    public Text scoretext;
    public Text killtext;
    public string[] title;
    public string[] message;
    public Text time_txt;
    public Text gameovertxt;
    public Text bullets;

    /// <summary>
    /// The per-level arrays (title, message, time_arr, total_bullets, totalenem, lvls,
    /// StartingPoints) are all indexed by the same level number, so each needs an entry for every
    /// level that can be chosen.
    /// </summary>
    public int[] totalenem;
    public Slider qual;
    public int[] time_arr;
    public int[] total_bullets;
    // Database values
    public static int clearlvl;
    public static int lvl_no;
    public static int status_no;
    public int score;

    //audio
    public AudioSource button_click;
    public AudioSource lvlfailedsound;
    public AudioSource lvlcompletesound;
    public AudioSource bg;
    private float time;
    public int deadcount;

    // ads
    private AdsShower ad;
    private int bulletsremaining;
    /// <summary>
    /// Next child of the level root for spawnenem to switch on. It starts at 0 and only grows.
    /// </summary>
    private int enemy_index;
    void Awake()
    {
        // starttime_flag is static and could still be true from a previous scene. Clearing it
        // keeps the countdown and the pause key idle until Ok.
        starttime_flag = false;
       


    }
    bool skip_flag=false;
    /// <summary>
    /// Does waitfortime's player setup at once and sets skip_flag so it is not repeated. It reads
    /// total_bullets[lvl_no], so it must come after Ok has run spawnlvl.
    /// </summary>
    public void skip()
    {
        
        Player.gameObject.SetActive(true);
        gunview.gameObject.SetActive(true);
        Player.gameObject.GetComponent<GunHanddle>().SwitchGun(GunSelection.index);
        Player.gameObject.GetComponentInChildren<Gun>().AmmoPack = total_bullets[lvl_no];
        GameObject.FindGameObjectWithTag("anim").SetActive(false);
        skip_flag = true;

    }
    void Start()
    {
        ad = FindObjectOfType<AdsShower>();
        
        scoretext.text = PlayerPrefs.GetInt("Scores").ToString();
        if (GameObject.FindGameObjectWithTag("bgm"))
        {

            GameObject m = GameObject.FindGameObjectWithTag("bgm");
            m.GetComponent<AudioSource>().Stop();
        }
        box_lvlCom.gameObject.SetActive(false);
        box_gameover.gameObject.SetActive(false);
        box_pause.gameObject.SetActive(false);
        bg.Play();
        // A selected level at or past the unlock mark is played as-is; otherwise the game replays
        // from "clear_lvl". spawnlvl and completelvl use the same test, so the three have to stay in
        // step.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock"))
        {
            
            tit.text = title[LevelSelection.lvl];
            msg.text = message[LevelSelection.lvl];
            time = time_arr[LevelSelection.lvl];
        }
        else
        {
            
            tit.text = title[PlayerPrefs.GetInt("clear_lvl")];
            msg.text = message[PlayerPrefs.GetInt("clear_lvl")];
            time = time_arr[PlayerPrefs.GetInt("clear_lvl")];
        }

        stoptime = false;
        EnemySpawner.count = 0;
        deadcount = 0;
       
        // GetInt already returned 0 for the missing key above; this stores that 0.
        if (!PlayerPrefs.HasKey("clear_lvl"))
        {
            PlayerPrefs.SetInt("clear_lvl", 0);
           
        }
        // On first run quality defaults to level 4, shown as slider position 3.
        if (!PlayerPrefs.HasKey("quality"))
        {
            PlayerPrefs.SetInt("quality", 4);
            QualitySettings.SetQualityLevel(4);
            qual.value = 3;
        }
      
        // The slider position is always one less than the stored quality level, so 4 maps to 3 and
        // 1 maps to 0. Any other stored value changes neither.
        if (PlayerPrefs.GetInt("quality") == 4)
        {
            QualitySettings.SetQualityLevel(4);
            qual.value = 3;
        }
        else if (PlayerPrefs.GetInt("quality") == 3)
        {
            QualitySettings.SetQualityLevel(3);
            qual.value = 2;
        }
        else if (PlayerPrefs.GetInt("quality") == 2)
        {
            QualitySettings.SetQualityLevel(2);
            qual.value = 1;
        }
        else if (PlayerPrefs.GetInt("quality") == 1)
        {
            QualitySettings.SetQualityLevel(1);
            qual.value = 0;
        }
        Time.timeScale = 1;
        lvlcomp_flag = false;
        gameover_flag = false;


    }
    public void slid()
    {
        Player.gameObject.GetComponentInChildren<Gun>().ZoomToggle();
    }
    /// <summary>
    /// The countdown starts at once because starttime_flag is set here. Player setup waits 2.5
    /// seconds in waitfortime unless skip does it first, and spawnlvl sets the lvl_no both of them
    /// read.
    /// </summary>
    public void Ok()
    {
        button_click.Play();
        infobox.gameObject.SetActive(false);

        Player.gameObject.SetActive(true);
        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = true;
        Time.timeScale = 1;
        starttime_flag = true;

        StartCoroutine(waitfortime());
        spawnlvl();
        box_lvlCom.gameObject.SetActive(false);
        box_gameover.gameObject.SetActive(false);
        box_pause.gameObject.SetActive(false);
       
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, which Ok has just set to 1. The "skip" object is hidden
    /// here as well.
    /// </summary>
    IEnumerator waitfortime()
    {
        yield return new WaitForSeconds(2.5f);
       if (!skip_flag)
        {
            Time.timeScale = 1;

            Player.gameObject.SetActive(true);
            gunview.gameObject.SetActive(true);
            Player.gameObject.GetComponent<GunHanddle>().SwitchGun(GunSelection.index);
            Player.gameObject.GetComponentInChildren<Gun>().AmmoPack = total_bullets[lvl_no];
            GameObject.FindGameObjectWithTag("anim").SetActive(false);
            GameObject.FindGameObjectWithTag("skip").SetActive(false);
        }
    }
    void Update()
    {
        // UpArrow pauses only during play, and DownArrow resumes only while the pause box is
        // shown.
        if(Input.GetKeyDown(KeyCode.UpArrow) && starttime_flag)
                {
            pause();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) && box_pause.gameObject.activeSelf)
        {
            resume();
        }
       
        if (mode == "career")
        {

            if (starttime_flag)
            {
                // Enemies left: with totalenem 8 and deadcount 3 the counter reads 5.
                killtext.text = (totalenem[lvl_no] - deadcount).ToString();
                if (!stoptime)
                {

                    time -= Time.deltaTime;
                    string newtime = ConvertTime(time);
                    // The cast truncates toward zero, so the text keeps updating until time falls
                    // to -1 or lower.
                    if ((int)time >= 0)
                    {
                        time_txt.text = newtime;
                    }

                    // Truncation gives 0 for any time under 1, so the level is lost once the clock
                    // shows "00 : 00"; time 0.98, for example, casts to 0. Clearing starttime_flag
                    // stops this block from running again.
                    if ((int)time == 0)
                    {
                        lvlfailedsound.Play();
                        gameovertxt.text = "beat the clock next time !!";
                        Player.gameObject.GetComponentInChildren<Gun>().CrosshairZoom = null;
                        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = false;
                        box_gameover.gameObject.SetActive(true);
                        Time.timeScale = 0;
                        starttime_flag = false;
                    }
                }


            }
            // While gameover_flag stays true, this starts another wait_gameover every frame; each one
            // ends up showing the same panel.
            if (gameover_flag)
            {

                StartCoroutine(wait_gameover());
            }
            if (lvlcomp_flag)
            {
                Debug.Log("comp");
                // Cleared before the coroutine starts, so one completion starts one wait_lvlcomp.
                lvlcomp_flag = false;
                StartCoroutine(wait_lvlcomp());
            }
        }
    }
    public void showBullets()
    {
            // Shows the count after this shot: with 12 left, the text becomes "11" and the field
            // drops to 11.
            bullets.text = (bulletsremaining - 1).ToString();
          bulletsremaining= bulletsremaining - 1;

            if (bulletsremaining == 0)
            {
                bullets.text = "0";
                StartCoroutine(wait_gameover());
                // status_no is set after wait_gameover starts, but wait_gameover reads it only after its
                // 3 second wait, so the value is already set by then.
                status_no = 0;
            }
        
    }
    IEnumerator wait_gameover()
    {
        yield return new WaitForSeconds(3f);
        // status_no picks the reason shown. Any other value keeps whatever gameovertxt already
        // holds.
        if (status_no == 0)
        {
            gameovertxt.text = "You Are Out Of Bullets";
        }
        else if (status_no == 1)
        {
            gameovertxt.text = "enemy reached to its target point" ;
        }
        else if (status_no == 2)
        {
            gameovertxt.text = "you have been killed, try again !!";
        }
        Player.gameObject.GetComponentInChildren<Gun>().CrosshairZoom = null;
        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = false;
        box_gameover.gameObject.SetActive(true);
        Time.timeScale = 0;
        starttime_flag = false;
    }
    IEnumerator wait_lvlcomp()
    {
        yield return new WaitForSeconds(1.5f);

        completelvl();
    }
    void spawnlvl()
    {
        for (int i = 0; i < lvls.Length; i++)
        {
            lvls[i].gameObject.SetActive(false);
        }
        // Same test as in Start, so the player is placed in the level whose title and clock were
        // shown.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock"))
        {
            
            Player.transform.position = StartingPoints[LevelSelection.lvl].transform.position;
            Player.transform.localRotation = StartingPoints[LevelSelection.lvl].transform.localRotation;
            lvls[LevelSelection.lvl].gameObject.SetActive(true);
            // lvl_no is set before total_bullets[lvl_no] is read and before spawnenem uses it.
            GameManager.lvl_no = LevelSelection.lvl;
            bulletsremaining = total_bullets[lvl_no];
            bullets.text = bulletsremaining.ToString();
        }
        else
        {
            Player.transform.position = StartingPoints[PlayerPrefs.GetInt("clear_lvl")].transform.position;
            Player.transform.localRotation = StartingPoints[PlayerPrefs.GetInt("clear_lvl")].transform.localRotation;
            lvls[PlayerPrefs.GetInt("clear_lvl")].gameObject.SetActive(true);
            GameManager.lvl_no = PlayerPrefs.GetInt("clear_lvl");
            bulletsremaining = total_bullets[lvl_no];
            bullets.text = bulletsremaining.ToString();
        }

        spawnenem();
    }
    private string ConvertTime(float t)
    {
        // Whole minutes and seconds, each padded to two digits: 75.9 truncates to 75 and gives "01
        // : 15", and 605 gives "10 : 05".
        int minutes = (int)t / 60;
        int seconds = (int)t % 60;
        string newtime;
        if (minutes < 10)
        {
            newtime = "0" + minutes + " : ";
        }
        else
        {
            newtime = minutes + " : ";
        }
        if (seconds < 10)
        {
            newtime = newtime + "0" + seconds;
        }
        else
        {
            newtime = newtime + seconds;
        }
        return newtime;

    }
    public void completelvl()
    {
        PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills") + deadcount);
        Player.gameObject.GetComponentInChildren<Gun>().CrosshairZoom = null;
        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = false;
        starttime_flag = false;
        score = PlayerPrefs.GetInt("Scores") + 2000;
        PlayerPrefs.SetInt("Scores", score);
        scoretext.text = score.ToString();
        // On the unlock path the next level becomes the new mark. With "levelunlock" 3 and level 3
        // chosen, LevelSelection.lvl and "levelunlock" both become 4.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock") && 20>= PlayerPrefs.GetInt("levelunlock"))
        {
            if (LevelSelection.lvl <= 19)
            {
                LevelSelection.lvl = PlayerPrefs.GetInt("levelunlock") + 1;
                PlayerPrefs.SetInt("lvlunlock", PlayerPrefs.GetInt("levelunlock") + 1);
                lvl_no = LevelSelection.lvl;
                PlayerPrefs.SetInt("levelunlock", LevelSelection.lvl);
                PlayerPrefs.Save();
            }
        }
        else
        {
            // On the replay path "clear_lvl" steps up by one, to at most 20, and the static
            // clearlvl keeps the new value.
            if (PlayerPrefs.GetInt("clear_lvl") <= 19)
            {
                clearlvl = PlayerPrefs.GetInt("clear_lvl") + 1;
                PlayerPrefs.SetInt("clear_lvl", clearlvl);
                LevelSelection.lvl = clearlvl;
                lvl_no = clearlvl;
            }
        }

        // Reaching 20 on either path shows the last-level box in place of the normal one. The mark
        // steps back by one, so "levelunlock" 20 and LevelSelection.lvl both become 19.
        if (LevelSelection.lvl == 20 || clearlvl == 20) // last level completed
        {
            lastlvl_box.gameObject.SetActive(true);
            LevelSelection.lvl = PlayerPrefs.GetInt("levelunlock") - 1;
            PlayerPrefs.SetInt("levelunlock", LevelSelection.lvl);
        }
        else
        {
            lvlcompletesound.Play();
            box_lvlCom.gameObject.SetActive(true);
        }

        Time.timeScale = 0;

    }
    /// <summary>
    /// Keeps no more than 4 objects tagged "Enemy" active. Child enemy_index of the level root is
    /// switched on, and the method recurses until the cap or the level's enemy total is reached.
    /// </summary>
    public void spawnenem()
    {
        // FindGameObjectsWithTag returns only active objects, so this counts the enemies still in
        // play.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        if (enemies.Length < 4 && enemy_index < totalenem[lvl_no])
        {
            // Each recursive call counts again. With 2 active, enemy_index 5 and a total of 8,
            // children 5 and 6 come on, as long as they carry the "Enemy" tag, and the cap of 4
            // stops it.
            lvls[lvl_no].gameObject.transform.GetChild(enemy_index).gameObject.SetActive(true);
            enemy_index++;
            
            spawnenem();
        }



    }
    /// <summary>
    /// Reloads GamePlay1 through the loading object. Start there reads the LevelSelection.lvl and
    /// "levelunlock" values that completelvl left.
    /// </summary>
    public void NextLevel()
    {
        
        button_click.Play();
        Time.timeScale = 1.0f;
        int rn = Random.Range(0, 3);
        if (rn == 1)
        {
            ad.ShowCB();
        }
        else
        {
            ad.ShowCB();
        }
        LoadingBarScript.LoadingSceneName = "GamePlay1";
        Loading.gameObject.SetActive(true);
    }

    /// <summary>
    /// The player's tag becomes "man" while paused, so "Player" tag lookups such as EnemyFire's do
    /// not find the player until resume puts the tag back.
    /// </summary>
    public void pause()
    {
        button_click.Play();
        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = false;
        bg.volume = 0.2f;
        stoptime = true;
        starttime_flag = false;
        box_pause.gameObject.SetActive(true);
        Player.gameObject.tag = "man";
        
        Time.timeScale = 0;
    }
    /// <summary>
    /// Restores time, stops the level music and loads the main menu through the loading object.
    /// </summary>
    public void home()
    {
        button_click.Play();
        Time.timeScale = 1;
        ad.ShowUnity();
        bg.Stop();
        LoadingBarScript.LoadingSceneName = "MainMenu";
        Loading.gameObject.SetActive(true);
    }
    public void resume()
    {
        button_click.Play();
        Player.gameObject.GetComponent<FPSInputControllerMobile>().enabled = true;
        bg.volume = 1;
        stoptime = false;
        starttime_flag = true;
        Time.timeScale = 1;
        box_pause.gameObject.SetActive(false);
        Player.gameObject.tag = "Player";
    }
    /// <summary>
    /// The scene follows the static mode: "career" and "prison" each have their own scene, and any
    /// other value loads the zombie scene.
    /// </summary>
    public void restart()
    {
        button_click.Play();
        Time.timeScale = 1;
        box_gameover.gameObject.SetActive(false);
        if (mode == "career")
        {
            LoadingBarScript.LoadingSceneName = "GamePlay1";
        }
        else if (mode == "prison")
        {
            LoadingBarScript.LoadingSceneName = "GamePlayPrisoner";
        }
        else
        {
            LoadingBarScript.LoadingSceneName = "GamePlayZombie";
        }
        int rn = Random.Range(0, 3);
        if (rn == 1)
        {
            ad.ShowCB();
        }
        else
        {
            ad.ShowCB();
        }
        Loading.gameObject.SetActive(true);
    }
    public void restart_lvlcomp()
    {
        button_click.Play();
        Time.timeScale = 1;

        // Steps back from the level completelvl selected and stores it as clear_lvl, which Start
        // reads below the unlock mark, so the same level loads again. At clear_lvl 0 there is no
        // earlier level, so it stays at 0.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock"))
        {
            LevelSelection.lvl--;
            PlayerPrefs.SetInt("clear_lvl", LevelSelection.lvl);
        }
        else
        {
            if (clearlvl == 0)
            {
                PlayerPrefs.SetInt("clear_lvl", clearlvl);
            }
            else
            {
                // For example, clearlvl 5 becomes 4, which is stored as "clear_lvl" and taken as
                // the current level.
                clearlvl--;
                PlayerPrefs.SetInt("clear_lvl", clearlvl);
                LevelSelection.lvl = clearlvl;
                lvl_no = clearlvl;
            }
        }
        int rn = Random.Range(0, 3);
        if (rn == 1)
        {
            ad.ShowCB();
        }
        else
        {
            ad.ShowCB();
        }
        LoadingBarScript.LoadingSceneName = "GamePlay1";
        Loading.gameObject.SetActive(true);
        box_lvlCom.gameObject.SetActive(false);
    }
    /// <summary>
    /// The inverse of Start's mapping: slider 3 stores quality 4, and any position below 1 stores
    /// quality 1.
    /// </summary>
    public void quality()
    {
        if (qual.value == 3)
        {
            QualitySettings.SetQualityLevel(4);
            PlayerPrefs.SetInt("quality", 4);
        }
        else if (qual.value == 2)
        {
            QualitySettings.SetQualityLevel(3);
            PlayerPrefs.SetInt("quality", 3);
        }
        else if (qual.value == 1)
        {
            QualitySettings.SetQualityLevel(2);
            PlayerPrefs.SetInt("quality", 2);
        }
        else
        {
            QualitySettings.SetQualityLevel(1);
            PlayerPrefs.SetInt("quality", 1);
        }
    }
}
