/*
 * Runs the drop cycle for each piece. It spawns a random prefab, slides it and the holder into
 * place with iTween, and lets the player drag both sideways within x ±5. On release, or when the
 * timer bar empties, the piece gets a Rigidbody and falls. Next_Obj then steps through barstate at
 * 0.5 s intervals to raise the holder, spawn the next piece and re-enable touch. OnGUI draws the
 * bar.
 */
using UnityEngine;

[System.Serializable]
public class Obj_DropHandle : MonoBehaviour {	public GUISkin gui;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so rand_limit must be between 1 and
	/// Drop_Objects.Length.
	/// </summary>
	public GameObject[] Drop_Objects;
	public GameObject obj,box_holder;
	public Texture[] holder_tex;
	public int rand_limit;
	/// <summary>
	/// Swidth and Sheight are the portrait reference size that AutoResize scales the bar from.
	/// </summary>
	public int Swidth = 800;
	/// <summary>
	/// barDisplay 1 means a full bar. barstate starts at 10 so Next_Obj never reaches states 2 to 4
	/// until OnMouseUp resets it to 1.
	/// </summary>
	public int Sheight = 1280; void  Start (){        touch = true;        int randomOBJ = Random.Range(0,rand_limit);        obj = Instantiate(Drop_Objects[randomOBJ],Drop_Objects[randomOBJ].transform.position,Drop_Objects[randomOBJ].transform.rotation) as GameObject;        iTween.MoveTo(obj, new Vector3(0,5.5f, 0), 1);        iTween.MoveTo(box_holder, new Vector3(0,8,0), 1);        barDisplay = 1;        counttime = 0;        barstate = 10;    }
	public bool touch;
	/// <summary>
	/// While aiming, the bar drains at bar_speed per second; with bar_speed 0.2 the piece drops
	/// itself after 5 s. After a drop it refills at 1 per second.
	/// </summary>
	public float touch_begin,obj_position; void  Update (){        if(!fill_bar)        {            barDisplay -= Time.deltaTime * bar_speed;            if(barDisplay <= 0)                OnMouseUp();        }        else if(fill_bar) {           if(barDisplay <= 1)           barDisplay += Time.deltaTime;        }        Next_Obj();    }
	public float barDisplay;
	public Texture progressBarEmpty;
	public Texture progressBarFull;
	public bool fill_bar;	float counttime;
	int barstate;
	public float bar_speed; 
	/// <summary>
	/// Records the pointer's world x and the piece's x, so a drag moves the piece by the offset
	/// instead of snapping it to the pointer.
	/// </summary>
	void OnMouseDown(){
		if(obj != null)
			if(touch == true && !obj.name.Equals("Dropped"))
				{
						Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)); 
						touch_begin = position.x;
						obj_position = obj.transform.position.x;		
				}		
	}
	void OnMouseDrag(){		if(obj != null)
			if(!obj.name.Equals("Dropped") && touch == true)
				{   
					Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)); 
					// For example, a piece starting at x 0 with the pointer moving from 1.0 to 3.5
					// moves to 2.5.
					float moveX = position.x - touch_begin + obj_position;				
					Vector3 objPos = obj.transform.position;
					objPos.x = moveX;
					obj.transform.position = objPos;
					// Clamps the piece to x between -5 and 5.
					if(obj.transform.position.x > 5)					
					{
						objPos = obj.transform.position;
						objPos.x = 5;
						obj.transform.position = objPos;
					}
					else if(obj.transform.position.x < -5)
					{
						objPos = obj.transform.position;
						objPos.x = -5;
						obj.transform.position = objPos;
					}		
					// The holder follows the piece's clamped x.
					Vector3 holderPos = box_holder.transform.position;
					holderPos.x = obj.transform.position.x;
					box_holder.transform.position = holderPos;
				}	
	}
	/// <summary>
	/// The touch guard makes a second release, or a bar timeout after a drop, do nothing.
	/// </summary>
	void OnMouseUp(){					
		if(touch)
		{
			// holder_tex needs at least two entries: 1 is the empty-holder look and 0 is restored
			// in Next_Obj.
			box_holder.renderer.material.mainTexture = holder_tex[1];
			touch_begin = 0;
			touch=false;	
			fill_bar = true;						
			obj.name = "Dropped";
			obj.AddComponent(typeof(Rigidbody));
			obj.rigidbody.collisionDetectionMode=  CollisionDetectionMode.Continuous;
			obj.rigidbody.interpolation = RigidbodyInterpolation.Extrapolate;				
			obj.rigidbody.mass = 1;
			obj.rigidbody.drag = 0.5f;				
			// The piece stays in the XY plane and can only spin around Z.
			obj.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY;		
			obj.rigidbody.collider.isTrigger = false; 
			// Restarting at 1 lets Next_Obj reach state 2 on the next frame, because counttime has
			// kept growing since the last reset.
			barstate = 1;			
		}
	}
	/// <summary>
	/// counttime is reset only in states 2 to 4, so each step waits 0.5 s. Trace: drop, then state
	/// 2 raises the holder at once, then 0.5 s later state 3 spawns the next piece, then 0.5 s
	/// later state 4 re-enables touch. After that barstate climbs every frame past 4 without
	/// acting.
	/// </summary>
	void Next_Obj(){	
		counttime += Time.deltaTime;		
		if(counttime >= 0.5f)
			barstate += 1;
		else
			return;
		
		if(barstate == 2)
		{
			iTween.MoveTo(box_holder, new Vector3(0,12.5f, 0), 0.5f);
			counttime = 0;
		}
		// A new random prefab is placed and moved with the holder back into aiming position.
		if(barstate == 3)
		{			
			int randomOBJ = Random.Range(0,rand_limit);	
			obj = Instantiate(Drop_Objects[randomOBJ],Drop_Objects[randomOBJ].transform.position,Drop_Objects[randomOBJ].transform.rotation) as GameObject;			
			box_holder.renderer.material.mainTexture = holder_tex[0];
			iTween.MoveTo(obj, new Vector3(0,5.5f,0), 0.5f);
			iTween.MoveTo(box_holder, new Vector3(0,8,0), 0.5f);
			counttime = 0;
		}
		if(barstate == 4)
		{
			touch = true;
			fill_bar = false;
			// Calling OnMouseDown records fresh drag offsets for the new piece.
			OnMouseDown();
			counttime = 0;		
		}	
	}	void OnGUI(){		AutoResize(Swidth,Sheight);		GUI.BeginGroup(new Rect(Swidth/2 - (progressBarEmpty.width/2),60,progressBarEmpty.width,progressBarEmpty.height));        GUI.DrawTexture(new Rect(0,0,progressBarEmpty.width,progressBarEmpty.height), progressBarEmpty);        GUI.BeginGroup(new Rect(0,0,progressBarFull.width * barDisplay,progressBarFull.height));        GUI.DrawTexture(new Rect(0,0,progressBarFull.width,progressBarFull.height), progressBarFull);        GUI.EndGroup();        GUI.EndGroup();    }
	/// <summary>
	/// Sets the same reference-to-screen scaling as the menu, using this script's reference size.
	/// </summary>
	public static  void  AutoResize ( int  screenWidth ,  int  screenHeight  ){		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));	}    
}
