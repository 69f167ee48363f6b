/*
 * Logs a message, then destroys its game object one second after Start launches the coroutine.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class EffectDestroy : MonoBehaviour{
	public virtual void  Start (){
		StartCoroutine(DellObj());
	}
	
	public virtual void  Update (){}
	
	public virtual IEnumerator  DellObj (){
		Debug.Log("asdasdasd");
		// Uses scaled time, so destruction waits while Time.timeScale is zero.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	public virtual void  Main (){}
}
