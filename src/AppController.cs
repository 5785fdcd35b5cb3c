using UnityEngine;

/// <summary>
/// Kept across scenes; a second copy destroys itself. Holds the store addresses and the quality level,
/// which is stored in the "quality" key that GameManager also reads.
/// </summary>
public class AppController : MonoBehaviour {
	public static AppController Instance;
	public string MoreGames;
	public string RateUs;

	public int Quality {
		get { return PlayerPrefs.GetInt ("quality", 4); }
		set { PlayerPrefs.SetInt ("quality", value); }
	}

	void Awake () {
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		LoadQuality ();
	}

	public void LoadQuality () {
		QualitySettings.SetQualityLevel (Quality);
	}
}
