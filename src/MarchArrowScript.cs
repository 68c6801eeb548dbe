/*
 * Scrolls the main texture along its vertical axis on every physics step to animate an arrow;
 * countX and countY set the tiling.
 */
using UnityEngine;

public class MarchArrowScript : MonoBehaviour {

    public int Speed = 5;
    private float offsetX;   //图片的x偏移量
    private float offsetY;   //图片的y偏移量    
    private bool isSetOK;    //判断条件是否立即会被实例化    
    public float countX = 1.0f;
    public float countY = 1.0f;

    /// <summary>
    /// With Speed 5, this is 0.05 texture units subtracted per FixedUpdate; offsetX stays 0.
    /// </summary>
    private float posY;
	// Use this for initialization
	void Start () {
        //初始化
        posY = 0.01f * Speed;
        //设置纹理大小
        renderer.material.SetTextureScale("_MainTex", new Vector2(countX, countY));
    }

    void FixedUpdate()
    {
        //计算偏移量
        offsetY = offsetY - posY;
        //设置偏移量
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
    }
}
