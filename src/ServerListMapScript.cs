/*
 * Applies countX and countY as the main texture's tiling, but only when SetTextureScale is called.
 */
using UnityEngine;

public class ServerListMapScript : MonoBehaviour {

    public float countX = 1.0f;
    public float countY = 1.0f;
    
    public void SetTextureScale()
    {
        renderer.material.SetTextureScale("_MainTex", new Vector2(countX, countY));
    }
}
