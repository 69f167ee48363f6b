/*
 * Applies a random one of the first randRange bg textures at start.
 */
using UnityEngine;

[System.Serializable]
public class Random_Bg : MonoBehaviour {
    public Texture[] bg;
    public int randRange;
  
    void Start()
    {
        renderer.material.mainTexture = bg[Random.Range(0, randRange)];
    }

}
