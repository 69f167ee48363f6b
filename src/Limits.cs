using UnityEngine;

[System.Serializable]
public class Limits : MonoBehaviour
{
	
	public void Start() {}
	
	public void Update() {
		// Each frame this clamps the tilt about z of the local rotation to between -45 and 45
		// degrees.
		if (Mathf.DeltaAngle(0, gameObject.transform.localRotation.eulerAngles.z) > 45) {
		  Quaternion rot_1 = gameObject.transform.localRotation;
		  rot_1.eulerAngles = new Vector3(rot_1.eulerAngles.x, rot_1.eulerAngles.y, 45);
		  gameObject.transform.localRotation = rot_1;
		}
		if (Mathf.DeltaAngle(0, gameObject.transform.localRotation.eulerAngles.z) < -45) {
		  Quaternion rot_2 = gameObject.transform.localRotation;
		  rot_2.eulerAngles = new Vector3(rot_2.eulerAngles.x, rot_2.eulerAngles.y, -45);
		  gameObject.transform.localRotation = rot_2;
		}
	}
}
