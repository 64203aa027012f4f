/*
 * Rocks the object's z rotation by seta degrees per frame and reverses once past ±60, so the speed
 * follows the frame rate.
 */
using UnityEngine;

public class pendulo : MonoBehaviour {

	public int seta;
	 private float i;
	private  bool direita = true;

	void Start () {
	}

	void Update () {
	
		if (direita) {
			i = i + seta;
			if (i > 60) {	
				direita = false;			
			}		
		} else {
			i = i - seta;
			if (i < -60) {
				direita = true;
			}
		}

		GetComponent<Transform>().localEulerAngles = new Vector3 (0,0,i); 
	}
}
