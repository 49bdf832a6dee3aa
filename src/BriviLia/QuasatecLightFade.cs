/*
 * Fades the Light on the same object linearly to zero over life seconds, and destroys the object
 * once the light is out if killAfterLife is set.
 */
using UnityEngine;

namespace BriviLia {
	public class QuasatecLightFade : MonoBehaviour {

		private Light li;
		private float initIntensity;

		[Header ("Seconds to dim the light")]
		public float life = 0.2f;

		public bool killAfterLife = true;

		void Start () {
			if(gameObject.GetComponent<Light>()) {
				li = gameObject.GetComponent<Light>();
				initIntensity = li.intensity;
			} else {
				print("No light object found on " + gameObject.name);
			}
		}

		void Update () {
			if(gameObject.GetComponent<Light>()) {
				// Subtracting a fixed share of the starting intensity each frame gives a linear
				// fade: with intensity 2 and life 0.2, a 0.1 s frame removes 1.
				li.intensity -= initIntensity * (Time.deltaTime / life);
				if(killAfterLife && li.intensity <= 0){
					Destroy(gameObject);
				}
			}
		}
	
	}
}
