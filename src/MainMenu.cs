/*
 * Runs the main menu. Start restores the sound toggle from "sound", opens the name panel on first
 * run, hides volume sliders according to the use flags, and with AutoAdapt swaps the manual
 * quality buttons for a single AdaptQuality object. Play loads build scene 2 asynchronously behind
 * a loading bar. The quality buttons write AppController.Instance.Quality, apply it, and
 * re-highlight through ResetButtons. The mixer setters and On or Off change audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.Collections;

public class MainMenu : MonoBehaviour
{	
	[Header("Loading Options")]
	public GameObject Loading;
	public Slider loadingFillBar;
	[Space(5)]
	[Header("Dialogues")]
	public GameObject optionsPanel;

	[Space(5)]
	[Header("Audio Properties")]
	public AudioMixer mainMixer;
	public bool useMainSlider;
	public bool useMusicSlider;
	public bool useSfxSlider;
	[Space(5)]
	[Header("Volume Sliders")]
	public GameObject MasterVolSlider;
	public GameObject MusicVolSlider;
	public GameObject SfxVolSlider;

	[Space(5)]
	[Header("Quality Buttons")]
	public GameObject LowQualityBtn;
	public GameObject MediumQualityBtn;
	public GameObject HighQualityBtn;
	public bool AutoAdapt;
	public AudioSource btn_sound;
	public  GameObject AdaptQualityObj;

	public InputField name,EditName;
	public GameObject namepanel,editnamepanel;
	public Text kills, score;
	public GameObject Onbtn, offbtn;

	void Start()
	{
		PlayerPrefs.GetInt ("lvlunlock", 1);
		// Highlights the current quality button from AppController's stored value.
		ResetButtons ();
		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save ();
		}
		// A "sound" value of 0 means sound is on, which is also the first-run default. The button
		// for the current state is disabled and the other is enabled.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			GameObject c = GameObject.FindGameObjectWithTag ("MainCamera");
		// The camera listener is enabled only when an object tagged "bgm" exists.
		if (GameObject.FindGameObjectWithTag ("bgm")) {
			c.gameObject.GetComponent<AudioListener> ().enabled = true;
		}
			Onbtn.gameObject.GetComponent<Button> ().interactable = false;
			offbtn.gameObject.GetComponent<Button> ().interactable = true;
		} else {
			
			Onbtn.gameObject.GetComponent<Button> ().interactable = true;
			offbtn.gameObject.GetComponent<Button> ().interactable = false;
		}
		// "name" serves as a first-run marker: the panel opens once, and after that the key
		// exists.
		if (!PlayerPrefs.HasKey ("name")) {
			namepanel.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("name",0);
			PlayerPrefs.Save ();
		}
		if(PlayerPrefs.HasKey("playername")) {
		}
		if (!useMainSlider)
			MasterVolSlider.SetActive(false);

		if (!useMusicSlider)
			MusicVolSlider.SetActive(false);

		if (!useSfxSlider)
			SfxVolSlider.SetActive(false);

		if (AutoAdapt) {
			LowQualityBtn.SetActive (false);
			MediumQualityBtn.SetActive (false);
			HighQualityBtn.SetActive (false);
			// Skips creation when an AdaptQuality already exists, so returning to this menu does
			// not stack copies.
			if( FindObjectOfType<AdaptQuality>()==null){
				Instantiate (AdaptQualityObj, transform.position, Quaternion.identity);
			}
		}
	}

	public void Play() {
		btn_sound.Play ();
		StartCoroutine (LoadNewScene (2));
	}

	public void More() {
		btn_sound.Play ();
		Application.OpenURL (AppController.Instance.MoreGames);
	}

	public void Rate() {
		btn_sound.Play ();
		Application.OpenURL (AppController.Instance.RateUs);
	}

	public void ShowOptions() {
		btn_sound.Play ();
		optionsPanel.SetActive (true);
	}

	public void SetMusicLevel(float musicLvl)
	{
		// Each setter writes a mixer parameter by name, passing the slider value unchanged.
		mainMixer.SetFloat ("musicVol", musicLvl);
	}

	public void SetSfxLevel(float sfxLevel)
	{
		mainMixer.SetFloat("sfxVol", sfxLevel);
	}
	public void SetMasterLevel(float masterLevel)
	{
		mainMixer.SetFloat("masterVol", masterLevel);
	}

	IEnumerator LoadNewScene(int sceneIndex) {
		if (Loading) {
			Loading.SetActive (true);
		}

		// The half-second wait lets the loading screen appear before loading starts.
		yield return new WaitForSeconds (0.5f);

		AsyncOperation async = SceneManager.LoadSceneAsync(sceneIndex);

		while (!async.isDone) {
			// Async progress reaches 0.9 when loading is done, so dividing by 0.9 rescales it:
			// 0.45 becomes 0.5, and 0.9 fills the bar.
			float progress = Mathf.Clamp01(async.progress / 0.9f);
			if (loadingFillBar) {
				loadingFillBar.value = progress;
			}
			yield return null;
		}
	}

	public void SetQuality (int i)
	{
		AppController.Instance.Quality = i;
		AppController.Instance.LoadQuality ();
		// Re-highlights so the grey button follows the new quality value.
		ResetButtons ();
	}

	private void ResetButtons()
	{
		int currentQuality = AppController.Instance.Quality;
		LowQualityBtn.GetComponent<Image> ().color = Color.white;
		MediumQualityBtn.GetComponent<Image> ().color = Color.white;
		HighQualityBtn.GetComponent<Image> ().color = Color.white;

		// 1 is low and 2 is medium; any other value, including 0, highlights high.
		if (currentQuality == 1) {
			LowQualityBtn.GetComponent<Image> ().color = Color.gray;
		} else if (currentQuality == 2) {
			MediumQualityBtn.GetComponent<Image> ().color = Color.gray;
		} else {
			HighQualityBtn.GetComponent<Image> ().color = Color.gray;
		}
	}

	public void On() {
		btn_sound.Play ();
		GameObject c = GameObject.FindGameObjectWithTag ("MainCamera");
		c.gameObject.GetComponent<AudioListener> ().enabled = true;
		Onbtn.gameObject.GetComponent<Button> ().interactable = false;
		offbtn.gameObject.GetComponent<Button> ().interactable = true;
		// On and Off change the listener, the buttons and "sound" together, matching the states
		// Start restores.
		PlayerPrefs.SetInt ("sound", 0);

	}

	public void Off() {
		btn_sound.Play ();
		Onbtn.gameObject.GetComponent<Button> ().interactable = true;
		offbtn.gameObject.GetComponent<Button> ().interactable = false;
		GameObject c = GameObject.FindGameObjectWithTag ("MainCamera");
		c.gameObject.GetComponent<AudioListener> ().enabled = false;
		PlayerPrefs.SetInt ("sound", 1);
	}

	public void nameok()
	{
		btn_sound.Play ();
		// A one-character name keeps the panel open.
		if (name.text.Length > 1) {
			namepanel.gameObject.SetActive (false);

		}
	}
	public void nameguest()
	{
		btn_sound.Play ();
		namepanel.gameObject.SetActive (false);
	}
	public void editname()
	{
		btn_sound.Play ();
		editnamepanel.gameObject.SetActive (true);
	}
	public void editnameconfirm()
	{
		btn_sound.Play ();
		// Uses the same two-character minimum as nameok.
		if (EditName.text.Length > 1) {
			editnamepanel.gameObject.SetActive (false);
		}
	}
	public void editnamecancel()
	{
		btn_sound.Play ();
		editnamepanel.gameObject.SetActive (false);
	}
}
