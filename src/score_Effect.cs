/*
 * Animates a spawned score popup and removes it two seconds later. Awake starts the timed destroy
 * and picks a direction from 0 to 2. Update then moves the object 0.06 units per frame up, left or
 * right, so its speed depends on frame rate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class score_Effect : MonoBehaviour {    public int rand = 0;
	// Use this for initialization
	public   void  Awake (){        StartCoroutine(Destroy_Obj());        rand = Random.Range(0,3);    }
    // Update is called once per frame
    public   void  Update (){        Vector3 pos;        switch(rand)        {        case 0:            pos = gameObject.transform.position;            pos.y = gameObject.transform.position.y + 6*0.01f;            gameObject.transform.position = pos;            break;        case 1:            pos = gameObject.transform.position;            pos.x = gameObject.transform.position.x - 6*0.01f;            gameObject.transform.position = pos;            break;         case 2:            pos = gameObject.transform.position;            pos.x = gameObject.transform.position.x + 6*0.01f;            gameObject.transform.position = pos;            break;               }    }
    /// <summary>
    /// WaitForSeconds counts scaled game time, so pausing with timeScale 0 also delays the destroy.
    /// </summary>
    public virtual   IEnumerator  Destroy_Obj (){        yield return new WaitForSeconds(2);        Destroy(gameObject);    }

}
