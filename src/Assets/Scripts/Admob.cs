using UnityEngine;

/// <summary>
/// Unity component; it runs only when attached to a GameObject.
/// </summary>
public class Admob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	public void RequestBanner() {
	}

	public void DestroyBannaer() {
	}
}
