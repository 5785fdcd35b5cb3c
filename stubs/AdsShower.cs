// Stand-in for the ad services: no ad network is reached and no ad is ever shown; each call only prints
// that an ad was asked for.
using UnityEngine;

public class AdsShower : MonoBehaviour
{
	public void ShowCB () { Debug.Log ("[ads] an interstitial ad was asked for; none is shown"); }
	public void ShowUnity () { Debug.Log ("[ads] a video ad was asked for; none is shown"); }
}
