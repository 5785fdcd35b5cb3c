using UnityEngine;

/// <summary>
/// Kept across scenes. Counts frames over a few seconds of unscaled time, then lowers the quality by
/// one under 30 frames a second (not below 1) or raises it by one over 55 (not above 4).
/// </summary>
public class AdaptQuality : MonoBehaviour {
	public float interval = 2;
	int frames;
	float elapsed;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		frames++;
		elapsed += Time.unscaledDeltaTime;
		if (elapsed < interval) {
			return;
		}
		float fps = frames / elapsed;
		frames = 0;
		elapsed = 0;
		int quality = AppController.Instance.Quality;
		if (fps < 30 && quality > 1) {
			quality--;
		} else if (fps > 55 && quality < 4) {
			quality++;
		} else {
			return;
		}
		AppController.Instance.Quality = quality;
		AppController.Instance.LoadQuality ();
	}
}
