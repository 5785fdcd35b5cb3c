/*
 * Drives the level and mode picker. Start reads "levelunlock" to disable level buttons past the
 * unlocked count and show locks, and opens the zombie and prisoner modes if their "buyZ" or "buyP"
 * flags are set. level stores the pick in the static lvl and in "clear_lvl", then enables next
 * after 0.2 seconds. next, prisonermode and zombiemode set GameManager.mode and
 * LoadingBarScript.LoadingSceneName and then reveal Loading. buyprisoner and buyzombie spend 10000
 * from "Scores", and nextBtns and prevBtns page through panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour {
    public static int lvl;
    public GameObject[] lock_array;
    public GameObject[] btns;
    public GameObject[] panels;
    public Button next_btn,zomb_btn,prison_btn;
	public Image Loading;
	private AdsShower ad;
	public AudioSource btn_click;
    public Text lvlun;
	public Text BK_zombie,BK_Prisoner,scoretxt;
	public GameObject lockprisonerbtn;
	public GameObject lockzombiebtn,messagepanel;


	void Start () {
		ad = FindObjectOfType<AdsShower> ();
        // For example, levelunlock 2 with five buttons disables buttons 3 and 4, while buttons 0
        // to 2 keep working. A missing key reads 0 and leaves buttons from 1 on disabled.
        for (int i = PlayerPrefs.GetInt("levelunlock") + 1; i < btns.Length; i++)
        {
			btns [i].gameObject.GetComponent<Button> ().enabled = false; //disable btns
        }
        for (int i = 0; i < lock_array.Length; i++)
        {
			// With levelunlock 2, locks at index 2 and above are shown. None are hidden here, so
			// the rest keep the state the scene gives them.
			if (i >= PlayerPrefs.GetInt ("levelunlock")) {
				lock_array [i].gameObject.SetActive (true);
			}
        }
		// next stays off until level() records a pick and clickwait enables it.
		next_btn.interactable = false;
		if (!PlayerPrefs.HasKey ("buyZ")) {
			PlayerPrefs.SetInt ("buyZ",0);
			PlayerPrefs.Save ();
		}
		// A bought mode shows its best kills from "Zombie" or "prisoner" and enables its button.
		if (PlayerPrefs.GetInt ("buyZ") == 1) {
			BK_zombie.text = "Best Kills = "+PlayerPrefs.GetInt("Zombie");
			lockzombiebtn.gameObject.SetActive (false);
			zomb_btn.interactable = true;
		}
		if (!PlayerPrefs.HasKey ("buyP")) {
			PlayerPrefs.SetInt ("buyP",0);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("buyP") == 1) {
			BK_Prisoner.text = "Best Kills = "+PlayerPrefs.GetInt("prisoner");
			lockprisonerbtn.gameObject.SetActive (false);
			prison_btn.interactable = true;
		}
		if (!PlayerPrefs.HasKey ("adlvl")) {
			PlayerPrefs.SetInt ("adlvl",0);
			PlayerPrefs.Save ();
		}
	}
    public void level(int number)
    {
		btn_click.Play ();
        lvl = number;
		PlayerPrefs.SetInt ("clear_lvl", lvl);
        StartCoroutine(clickwait());
    }
    IEnumerator clickwait()
    {
        yield return new WaitForSeconds(0.2f);
		next_btn.interactable = true;
    }
    public void next()
    {
		GameManager.mode = "career";
		// LoadingSceneName is set before Loading appears because LoadingBarScript reads it on its
		// first Update.
		LoadingBarScript.LoadingSceneName = "GamePlay1";
		btn_click.Play ();
		// When "adlvl" is 0, the first start skips the ad and flips the key to 1; every later
		// start calls ShowCB.
		if (PlayerPrefs.GetInt ("adlvl") == 0) {
			PlayerPrefs.SetInt ("adlvl", 1);
			PlayerPrefs.Save ();
			} else {
			int val = Random.Range (0, 3);
			if (val == 1) {
				ad.ShowCB();
			} else {
				ad.ShowCB();
			}
		}
		Loading.gameObject.SetActive (true);
    }
	public void back()
	{
		btn_click.Play ();
		ad.ShowUnity ();
		SceneManager.LoadScene ("Gun Selection");
	}
	public void prisonermode()
	{
		GameManager.mode = "prison";
		LoadingBarScript.LoadingSceneName = "GamePlayPrisoner";
		if (PlayerPrefs.GetInt ("adlvl") == 0) {
			PlayerPrefs.SetInt ("adlvl", 1);
			PlayerPrefs.Save ();
		} else {
			int val = Random.Range (0, 3);
			if (val == 1) {
				ad.ShowCB();
			} else {
				ad.ShowCB();
			}
		}
		Loading.gameObject.SetActive (true);
	}
	public void zombiemode()
	{
		GameManager.mode = "zombie";
		LoadingBarScript.LoadingSceneName = "GamePlayZombie";
		if (PlayerPrefs.GetInt ("adlvl") == 0) {
			PlayerPrefs.SetInt ("adlvl", 1);
			PlayerPrefs.Save ();
		} else {
			int val = Random.Range (0, 3);
			if (val == 1) {
				ad.ShowCB();
			} else {
				ad.ShowCB();
			}
		}
		Loading.gameObject.SetActive (true);
	}
	public void buyprisoner()
	{
		// Each mode costs 10000, so Scores 12500 leaves 2500.
		if (PlayerPrefs.GetInt ("Scores") >= 10000) {
			BK_Prisoner.text = "Best Kills = "+PlayerPrefs.GetInt("prisoner");
			messagepanel.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("buyP", 1);
			lockprisonerbtn.gameObject.SetActive (false);
			prison_btn.interactable = true;
			PlayerPrefs.SetInt ("Scores", PlayerPrefs.GetInt ("Scores") - 10000);
		}
	}
	public void buyzombie()
	{
		if (PlayerPrefs.GetInt ("Scores") >= 10000) {
			BK_zombie.text = "Best Kills = "+PlayerPrefs.GetInt("Zombie");
			messagepanel.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("buyZ", 1);
			lockzombiebtn.gameObject.SetActive (false);
			zomb_btn.interactable = true;
			PlayerPrefs.SetInt ("Scores", PlayerPrefs.GetInt ("Scores") - 10000);
		}
	}

	public void nextBtns()
	{
		btn_click.Play ();
		// panel_index starts at 0, and with three panels it moves 0, 1, 2 and then stops. The old
		// panel is hidden before the new one is shown.
		if (panel_index < panels.Length-1) {
			panels [panel_index].SetActive(false);
			if (panel_index <= panels.Length-1) {
				panel_index = panel_index + 1;
			}
			panels[panel_index] .SetActive (true);
			Debug.Log ("val" + panel_index);
		}

	}
	public void prevBtns()
	{
		btn_click.Play ();
		// Mirrors nextBtns and stops at panel 0.
		if (panel_index > 0) {
			panels [panel_index].SetActive(false);
			if (panel_index >= 1) {
				panel_index = panel_index - 1;
			}
			panels[panel_index] .SetActive (true);
			Debug.Log ("val" + panel_index);
		}

	}
	private int panel_index;
}
