/*
 * Holds the zombie-mode gate's health and ends the run when it runs out. Update counts elapsed
 * scaled time and shows GameManager's deadcount. Each trigger entry by a "hand"-tagged collider
 * costs 1 of 100 health and updates three fill bars. At 0 health the best kill count is kept under
 * "Zombie", the selected gun's controls are switched off, any score is added to "Scores", and the
 * game-over box freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class gate : MonoBehaviour {
    public GameObject box_gameOver;
    public GameObject[] Guns;
    public Image[] fill;
    public Text kills, status,status1;
    public static float health = 100;
    private float time;
    
    // Use this for initialization
    void Start () {
        if (!PlayerPrefs.HasKey("Zombie"))
        {
            PlayerPrefs.SetInt("Zombie", 0);
        }


        // health is static, so it is reset here or it would carry over from an earlier scene.
        health = 100;
    }
	
	// Update is called once per frame
	void Update () {
        time = time + Time.deltaTime;
        GameObject gm = GameObject.FindGameObjectWithTag("gm");
        kills.text = gm.GetComponent<GameManager>().deadcount.ToString();

    }
    void OnTriggerEnter(Collider col)
    {
        GameObject gm = GameObject.FindGameObjectWithTag("gm");
        if (col.gameObject.tag == "hand")
        {
            health = health - 1;
            fill[0].fillAmount = health / 100;
            fill[1].fillAmount = health / 100;
            fill[2].fillAmount = health / 100;
            Debug.Log(health / 100);
            if (health <= 0)
            {
                if (PlayerPrefs.GetInt("Zombie") < gm.GetComponent<GameManager>().deadcount)
                {
                    PlayerPrefs.SetInt("Zombie", gm.GetComponent<GameManager>().deadcount);
                }
                {
                    Guns[GunSelection.index].gameObject.GetComponentInChildren<Gun>().CrosshairZoom = null;
                    Guns[GunSelection.index].gameObject.GetComponent<FPSInputControllerMobile>().enabled = false;
                    if (gm.GetComponent<GameManager>().deadcount > 0)
                    {
                        // The score grows with the square of kills and shrinks with time. For
                        // example, 10 kills in 60 seconds gives timeelapsed 2, speedup 5 and a
                        // score of 10 * 5 * 5 = 250.
                        float timeelapsed = time / 30f;
                        if (timeelapsed <= 0)
                        {
                            timeelapsed = 1;
                        }
                        float speedup = gm.GetComponent<GameManager>().deadcount / timeelapsed;
                        float scr = (gm.GetComponent<GameManager>().deadcount * 5) * speedup;
                        Debug.Log(scr);
                        PlayerPrefs.SetInt("Scores", PlayerPrefs.GetInt("Scores") + (int)scr);
                        status.text = "You Have Earn $ " + (int)scr;
                        status1.text = "You Killed " + gm.GetComponent<GameManager>().deadcount +" Zombies";
                        // Zeroing deadcount means a later hit at 0 health adds no further score.
                        gm.GetComponent<GameManager>().deadcount = 0;
                    }
                    box_gameOver.gameObject.SetActive(true);
                    Time.timeScale = 0;
                }
            }
        }
    }
}
