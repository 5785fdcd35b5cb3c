/*
 * Runs a gun-choosing screen that shows one gun from Gun_arr at a time, picked by the static
 * index. next and previous move index and show or hide the arrow buttons at the ends. Each move
 * resets the outgoing gun's rotation and hides it; GunStats then fills the bars and name, and
 * UpdateStats shows the new gun and switches the buy and select controls on its Stats.locked flag.
 * Buy spends the "Scores" PlayerPrefs balance and sets "Gun" plus the Stats id to 1. Awake seeds
 * missing ownership and ad-count keys before Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GunSelection : MonoBehaviour
{
	public GameObject[] Gun_arr;
	public Button previous_btn, lock_btn, next_btn, select_btn,buy_btn;
	public Text brake,rpm,Status_txt,name_txt,score_txt,BuyPrice;
	public Image Status_Img;
	/// <summary>
	/// Static, so it outlives this component. Start and back both reset it to 0, and every other
	/// method reads it as the gun on show.
	/// </summary>
	public static int index;
	public AudioSource btn_click;
	private AdsShower ad;
    private Quaternion gunrotation;
	// Use this for initialization
	void Awake(){
		QualitySettings.SetQualityLevel(5);
		// Seeds each missing ownership flag at 0, meaning not owned. Buy writes 1 under "Gun" plus
		// a Stats id, so an id of 1 reads the "Gun1" key.
		if (!PlayerPrefs.HasKey ("Gun1")) {
			PlayerPrefs.SetInt ("Gun1", 0);
			PlayerPrefs.Save ();
		}
		if (!PlayerPrefs.HasKey ("Gun2")) {
			PlayerPrefs.SetInt ("Gun2", 0);
			PlayerPrefs.Save ();
		}
		if (!PlayerPrefs.HasKey ("Gun3")) {
			PlayerPrefs.SetInt ("Gun3", 0);
			PlayerPrefs.Save ();
		}
		if (!PlayerPrefs.HasKey ("Gun4")) {
			PlayerPrefs.SetInt ("Gun4", 0);
			PlayerPrefs.Save ();
		}
		if (!PlayerPrefs.HasKey ("adgun")) {
			PlayerPrefs.SetInt ("adgun", 0);
			PlayerPrefs.Save ();
		}
	}
	void Start ()
	{
		ad = FindObjectOfType<AdsShower> ();
		// Caches the starting pose of the first gun, the one shown first, so next, previous and
		// Buy can restore a rotated gun.
		gunrotation = Gun_arr[0].gameObject.transform.localRotation;
		if (GameObject.FindGameObjectWithTag ("bgm")) {
			GameObject bgm = GameObject.FindGameObjectWithTag ("bgm");
			bgm.gameObject.GetComponent<AudioSource> ().volume = 0.4F;
		}
		index = 0;
		this.score_txt.text = PlayerPrefs.GetInt ("Scores").ToString();
		Gun_arr [index].SetActive (true);
		GunStats ();
		// Only the gun at index 0 stays active; the others start hidden.
		for (int i = 1; i < Gun_arr.Length; i++) {
			Gun_arr [i].SetActive (false);
		}
		UpdateStats ();
	}
	public void next()
	{
		btn_click.Play ();
		Gun_arr [index].gameObject.transform.localRotation = gunrotation;
		Status_Img.gameObject.SetActive (false);
		Gun_arr[index].SetActive(false);
		previous_btn.gameObject.SetActive (true);
		index++;
		// With four guns, index reaching 3 makes 3 >= 3 true and hides next, so index never passes
		// the last element.
		if (index >= Gun_arr.Length-1) {
			next_btn.gameObject.SetActive (false);
		}
		GunStats ();

		UpdateStats ();

	}
	public void previous()
	{	
		Gun_arr [index].gameObject.transform.localRotation = gunrotation;
		btn_click.Play ();
		Status_Img.gameObject.SetActive (false);
		Gun_arr[index].SetActive(false);
		next_btn.gameObject.SetActive (true);
		index--;
		// Reaching index 0 hides previous, the counterpart of the check in next.
		if(index == 0)
		{
			previous_btn.gameObject.SetActive (false);
		}
		GunStats ();
		UpdateStats ();
	}

	public void Select()
	{
		btn_click.Play ();
		Status_Img.gameObject.SetActive (false);
		// "adgun" counts Select presses as 0, 1, then stays at 2; ShowCB is called in every
		// branch.
		if(PlayerPrefs.GetInt("adgun") == 0)
		{
			ad.ShowCB();
			PlayerPrefs.SetInt("adgun",1);

		}
		else if(PlayerPrefs.GetInt("adgun") == 1)
		{
			ad.ShowCB();
			PlayerPrefs.SetInt("adgun",2);
		}
		else
		{
			ad.ShowCB();
		}
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("Level Selection");
	}
	public void Buy()
	{
		btn_click.Play ();
		// The gun at index 0 is never bought, so Buy does nothing while it is shown.
		if (index > 0) {
			if (PlayerPrefs.GetInt ("Gun" + Gun_arr[index].GetComponent<Stats>().id) == 1) {
				return;
			} 
			else if (PlayerPrefs.GetInt("Scores") >= Gun_arr [index].GetComponent<Stats> ().price) {
				Status_Img.gameObject.SetActive (true);
                Status_txt.text = "Buy Successfull";
                Gun_arr[index].gameObject.transform.localRotation = gunrotation;
				// Starting the coroutine by name passes 3f as waittime, so the success message
				// hides after 3 seconds; the failure message uses box and hides after 2.
				StartCoroutine("BuyStatus",3f);
				int r  = PlayerPrefs.GetInt ("Scores") - Gun_arr [index].GetComponent<Stats> ().price;
				PlayerPrefs.SetInt ("Scores", r);
				score_txt.text = PlayerPrefs.GetInt ("Scores").ToString();
				PlayerPrefs.SetInt ("Gun" + Gun_arr [index].GetComponent<Stats> ().id, 1);

				PlayerPrefs.Save ();
				// Only the in-memory locked flag changes here, which lets the following
				// UpdateStats swap buy for select at once.
				Gun_arr [index].GetComponent<Stats> ().locked = false;
				UpdateStats ();
			}
			else{
				btn_click.Play ();
				Status_Img.gameObject.SetActive (true);
				Status_txt.text = "Insufficient Balance";
				StartCoroutine (box ());
			}
		}
	}
	IEnumerator box() {
		yield return new WaitForSeconds(2);
		Status_Img.gameObject.SetActive (false);
	}	
	IEnumerator BuyStatus(float waittime) {
		yield return new WaitForSeconds(waittime);
		Status_Img.gameObject.SetActive (false);
	}	
		
		
	private void UpdateStats()
	{
		Gun_arr [index].SetActive (true);
		// A locked gun shows the lock, the buy button and its price, and disables select. An
		// unlocked gun shows price "0" and enables select.
		if (Gun_arr [index].GetComponent<Stats>().locked)
		{

			buy_btn.gameObject.SetActive (true);
			buy_btn.interactable = true;
			select_btn.interactable = false;
			lock_btn.gameObject.SetActive (true);
			BuyPrice.text = Gun_arr [index].GetComponent<Stats> ().price.ToString();

		} 
		else
		{
			BuyPrice.text = "0";
			select_btn.interactable = true;
			lock_btn.gameObject.SetActive (false);
			buy_btn.gameObject.SetActive (false);
			buy_btn.interactable = false;
		}
	}
	private void GunStats()
	{

		// Stats values are read on a 0 to 100 scale, so Speed 75 gives a fill of 0.75; fillAmount
		// keeps results within 0 to 1.
		this.Speedbar.fillAmount = Gun_arr[index].GetComponent<Stats>().Speed/100f;
		this.Accbar.fillAmount = Gun_arr[index].GetComponent<Stats>().Acc/100f;
		this.handlingbar.fillAmount = Gun_arr[index].GetComponent<Stats>().Handling/100f;
		this.name_txt.text = Gun_arr [index].GetComponent<Stats> ().name;
	}
	public void back()
	{
		btn_click.Play ();
		// Resetting index here makes the next visit start at the first gun.
		index = 0;
		ad.ShowUnity ();
		SceneManager.LoadScene ("MainMenu");
	}
	public Image Speedbar, Accbar, handlingbar;
}
