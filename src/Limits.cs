using UnityEngine;

[System.Serializable]
public class Limits : MonoBehaviour
{
	
	public void Start() {}
	
	public void Update() {
		int x;
		Quaternion rot_1;
		Quaternion rot_2;
		int y;
		// Each frame this clamps the z component of the local rotation quaternion to between -45
		// and 45.
		if (gameObject.transform.localRotation.z > 45) {
		  x = 45;
		  rot_1 = gameObject.transform.localRotation;
		  rot_1.z = x;
		  gameObject.transform.localRotation = rot_1;
		}
		if (gameObject.transform.localRotation.z < -45) {
		  y = -45;
		  rot_2 = gameObject.transform.localRotation;
		  rot_2.z = y;
		  gameObject.transform.localRotation = rot_2;
		}
	}
}
