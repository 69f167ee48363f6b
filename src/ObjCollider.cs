/*
 * Runs on each dropped piece. Every frame it counts nearby colliders that share this object's tag.
 * When three or more match, it asks Main_Flow for a destroy sound, spawns a colour-specific break
 * effect and destroys all of them. A piece that falls below y = -8 breaks and costs one life. Its
 * first collision plays a hit sound.
 */
using UnityEngine;

/// <summary>
/// Start adds the AudioSource that OnCollisionEnter plays through. An object named "MainFlow" with
/// a Main_Flow component must exist, or the lookup fails.
/// </summary>
[System.Serializable]
public class ObjCollider : MonoBehaviour {	public Main_Flow main_flow;	public GameObject[] score_e;  void  Start (){        gameObject.AddComponent(typeof(AudioSource));        sound_Play = true;        destroy_sound = true;        main_flow = (Main_Flow)GameObject.Find("MainFlow").GetComponent(typeof(Main_Flow));    }
    /// <summary>
    /// OverlapSphere also returns this piece's own collider, so i &gt; 2 means itself plus at least
    /// two same-tag neighbours within 0.5 units. The break sound plays only while the "SoundFx"
    /// pref is 1, which is also the default.
    /// </summary>
    public bool sound_Play;    public bool destroy_sound;  void  Update (){        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 0.5f);        int i = 0;        foreach (Collider hit in hitColliders)        {            if(hit.tag.Equals(gameObject.tag))                i++;        }        if(i > 2)        {            main_flow.DestroySound(gameObject.transform.position);            BreakEffect(gameObject.tag,gameObject.transform.position);            foreach (Collider hit in hitColliders)            {                if(hit.tag.Equals(gameObject.tag))                    Destroy(hit.gameObject);            }        }        if(gameObject.transform.position.y < -8)        {            BreakEffect(gameObject.tag,gameObject.transform.position);            if(PlayerPrefs.GetInt("SoundFx", 1) == 1)            GameObject.Find("Break_Sound").audio.Play();            main_flow.life_Count -= 1;            Destroy(gameObject);        }    }
    /// <summary>
    /// Combo 2 and 3 pick entries 1 and 2, and any combo of 4 or more picks entry 3. Every other
    /// value, including 0 and 1, picks entry 0, so score_e needs at least four prefabs.
    /// </summary>
    public   void  show_Score (){        if(main_flow.Combo_ == 2)            Instantiate(score_e[1],gameObject.transform.position,Quaternion.identity);        else if(main_flow.Combo_ == 3)            Instantiate(score_e[2],gameObject.transform.position,Quaternion.identity);        else if(main_flow.Combo_ == 4)            Instantiate(score_e[3],gameObject.transform.position,Quaternion.identity);        else if(main_flow.Combo_ > 4)            Instantiate(score_e[3],gameObject.transform.position,Quaternion.identity);        else            Instantiate(score_e[0],gameObject.transform.position,Quaternion.identity);    }
    /// <summary>
    /// Only the five colour tags spawn an effect from Resources/Effect; any other tag spawns
    /// nothing.
    /// </summary>
    public   void  BreakEffect ( string  tag ,  Vector3  pos  ){        switch(tag)        {        case "red":            Instantiate(Resources.Load("Effect/RedBreakEffect"),pos,Quaternion.identity);            break;        case "blue":            Instantiate(Resources.Load("Effect/BlueBreakEffect"),pos,Quaternion.identity);            break;        case "green":            Instantiate(Resources.Load("Effect/GreenBreakEffect"),pos,Quaternion.identity);            break;        case "yellow":            Instantiate(Resources.Load("Effect/YellowBreakEffect"),pos,Quaternion.identity);            break;        case "magenta":            Instantiate(Resources.Load("Effect/MagentaBreakEffect"),pos,Quaternion.identity);            break;        }    }
    /// <summary>
    /// sound_Play is set true only in Start, so each piece plays the hit sound on its first
    /// collision only.
    /// </summary>
    public   void  OnCollisionEnter ( Collision  theCollision  ){        if(sound_Play &&  PlayerPrefs.GetInt("SoundFx", 1) == 1)        {            sound_Play = false;            AudioClip hit_sound = (AudioClip)Resources.Load("Sounds/HitSound");            audio.clip = hit_sound;            audio.Play();        }    }
}
