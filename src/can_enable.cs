/*
 * Hides its GameObject on Android unless it is the remove button or `read_date.dev_release` is
 * set, and whenever ads are removed, unless told to ignore that.
 */
using UnityEngine;

public class can_enable : MonoBehaviour {
	bool can_show=false;
	public bool is_remove_button;
	public bool is_ignour_remove_ad;


	void Awake (){
	

	}
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			if (!is_remove_button&&!read_date.dev_release) {
				gameObject.SetActive (false);
			}
		}

		if (ads_calling.ads_removed||PlayerPrefs.GetInt ("ads_removed")==1) {
			if (!is_ignour_remove_ad) {
				gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Repeats the Start checks each time the object is re-enabled.
	/// </summary>
	void OnEnable () {
		if (Application.platform == RuntimePlatform.Android) {
			if (!is_remove_button&&!read_date.dev_release) {
				gameObject.SetActive (false);
			}
		}

		if (ads_calling.ads_removed||PlayerPrefs.GetInt ("ads_removed")==1) {
			if (!is_ignour_remove_ad) {
				gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Public entry for hiding after a purchase. It checks only the ads-removed rule, not the
	/// platform rule.
	/// </summary>
	public void disable_obj(){
		if (ads_calling.ads_removed||PlayerPrefs.GetInt ("ads_removed")==1) {
			if (!is_ignour_remove_ad) {
				gameObject.SetActive (false);
			}
		}
	}
}
