using UnityEngine;
using UnityEngine.UI;

public class TestSocial : MonoBehaviour {
	
	Image img;

	void Start () {
		img = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked each frame: blue when signed in, red when not.
		if(Social.localUser.authenticated)
		{
			img.color = Color.blue;
		}
		else
		{
			img.color = Color.red;
		}
	}
}
