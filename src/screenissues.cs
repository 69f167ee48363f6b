using UnityEngine;

[System.Serializable]
public class screenissues : MonoBehaviour {
    /// <summary>
    /// 0.625 is 800 over 1280, the portrait width over height the scenes are laid out for.
    /// </summary>
    float baseAspect = 0.625f; // Note that this is the camera's viewport aspect and not the render aspect 
	/// <summary>
	/// Stretches x by the ratio of the current aspect to the base aspect; it runs once, so later
	/// resizes are not corrected.
	/// </summary>
	public   void  Start (){        float currentAspect = 1.0f * Screen.width / Screen.height;        Camera.main.projectionMatrix = Matrix4x4.Scale(new Vector3(currentAspect / baseAspect, 1.0f, 1.0f)) * Camera.main.projectionMatrix;    }
}
