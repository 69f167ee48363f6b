/*
 * Draws the main menu: a full-screen background and three image buttons laid out on a 1280x800
 * reference canvas, which AutoResize scales to the real screen. Update moves button_bubble back
 * and forth between bubble_min and bubble_max. Main_Menu uses that value to widen and flatten the
 * play button around its fixed centre, so it pulses.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScreen : MonoBehaviour {
	public float Swidth;
	public float Sheight;
	public Texture bg;    
    public Texture play_button;
    public Texture guide;
    public Texture about_us;
    public GUISkin guiSkin;    private float button_bubble;
    public float bubble_max;
    public float bubble_min;
    public float animatin_speed; void  Start (){        Swidth = 1280;        Sheight = 800;        increment = true;    }
    /// <summary>
    /// The flags are crossed: increment lowers button_bubble and decrement raises it. Above
    /// bubble_max the value starts falling, below bubble_min it starts rising, at animatin_speed
    /// units per second.
    /// </summary>
    private bool increment, decrement; void  Update (){        if(button_bubble > bubble_max)        {            decrement = false;            increment = true;        }        if(button_bubble < bubble_min)        {            decrement = true;            increment = false;        }        if(increment)            button_bubble -= Time.deltaTime * animatin_speed;        if(decrement)            button_bubble += Time.deltaTime * animatin_speed;    }
    void OnGUI()
	{
		// The scaling matrix must be set before anything is drawn, or the menu is drawn at raw
		// pixel size.
		AutoResize((int)Swidth, (int)Sheight);
		Main_Menu();
	} 
	/// <summary>
	/// The group starts at Swidth/2, so x = Swidth/4 inside it is three quarters across the canvas.
	/// The button centres sit at y 266.7, 400 and 622.2. The play rect adds button_bubble to its
	/// width and removes it from its height, and shifts by half of it, so its centre stays fixed.
	/// </summary>
	public   void  Main_Menu (){		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),bg);        GUI.BeginGroup(new Rect(Swidth/2,0,Swidth,Sheight));        if ( GUI.Button( new Rect(Swidth/4 - play_button.width/2 - button_bubble/2,Sheight - Sheight/1.5f - play_button.height/2 + button_bubble/2,play_button.width + button_bubble,play_button.height - button_bubble), "", guiSkin.customStyles[1] ))        {        }        if ( GUI.Button( new Rect(Swidth/4 - guide.width/2,Sheight - Sheight/2 - guide.height/2,guide.width,guide.height), "", guiSkin.customStyles[2] ))        {        }        if ( GUI.Button( new Rect(Swidth/4 - about_us.width/2,Sheight - Sheight/4.5f - about_us.height/2,about_us.width,about_us.height), "", guiSkin.customStyles[3] ))        {        }           }
	/// <summary>
	/// Maps the reference size onto the real screen. For example, a 1920x1200 screen with a
	/// 1280x800 reference gives a scale of 1.5 on both axes.
	/// </summary>
	public static  void  AutoResize ( int  screenWidth ,  int  screenHeight  ){		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));	}
}
