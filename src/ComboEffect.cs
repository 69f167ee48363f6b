/*
 * Plays a one-shot pop-in effect by tweening the object's scale and alpha, then destroys the
 * object two seconds after Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ComboEffect : MonoBehaviour
{
	public Vector3 init_scale;
	
	public void Start() {
		// The authored scale is saved first because the next step zeroes it.
		init_scale = gameObject.transform.localScale;
		StartCoroutine(ShowEffect());
	}
	
	public void Update() {}
	
	public IEnumerator ShowEffect() {
		gameObject.transform.localScale = new Vector3(0, 0, 0);
		iTween.ScaleTo(gameObject, init_scale, 1);
		// Each wait is shorter than its one-second tween, so the tweens overlap.
		yield return new WaitForSeconds(0.5f);
		iTween.PunchScale(gameObject, new Vector3(1, 1, 0.01f), 1);
		yield return new WaitForSeconds(0.5f);
		iTween.FadeTo(gameObject, 0, 1);
		yield return new WaitForSeconds(1);
		Object.Destroy(gameObject);
	}
}
