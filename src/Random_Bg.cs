using UnityEngine;

/// <summary>
/// Holds background textures and a range; Start does nothing with them.
/// </summary>
[System.Serializable]
public class Random_Bg : MonoBehaviour {
    public Texture[] bg;
    public int randRange;
  
    void Start()
    {
    }

}
