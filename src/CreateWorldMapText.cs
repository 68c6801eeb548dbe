/*
 * Fills SpecialPlots with a 100 by 100 diamond grid of randomly picked plot prefabs when the
 * component starts, loading each prefab through Resources once and reusing it afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;
using LuaInterface;
using Bow.LuaToCS;
using Bow.Data;
using Bow.Debugger;
using Bow.EventCenter;

public class CreateWorldMapText : MonoBehaviour {
    public Transform SpecialPlots;

    /// <summary>
    /// Loaded prefabs keyed by their number, so each one is read from Resources only once.
    /// </summary>
    private Dictionary<int, Object> m_LoadObjDic;

	// Use this for initialization
	void Start () 
	{
        m_LoadObjDic = new Dictionary<int, Object>();
        CreateSpecialMap();
	}

    void CreateSpecialMap()
    {
        float xx = 0;
        float yy = 0;

        int count = 5;

        for (int i = 0; i < 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                // Grid cells are turned 45 degrees with a 2:1 ratio: cell (1,0) lands at (7, 3.5)
                // and cell (1,1) lands at (0, 7).
                xx = (1.4f * count) * (i - j);
                yy = (0.7f * count) * (i + j);              
                CreatePlots(xx, yy);
            }
        }
    }

    void CreatePlots(float x, float y)
    {
        // The integer Range excludes its upper bound, so type runs from 2 to 10.
        int type = Random.Range(2, 11);

        if(!m_LoadObjDic.ContainsKey(type))
        {
            Object obj = Resources.Load("Prefabs/WorldMap/Plots/WorldMap_" + type);
            m_LoadObjDic.Add(type, obj);
        }

        GameObject tempObj = Instantiate(m_LoadObjDic[type]) as GameObject;


        tempObj.name = tempObj.name.Replace("(Clone)", string.Empty);
        tempObj.transform.parent = SpecialPlots;
        tempObj.transform.position = new Vector3(x, y, 0);
    }
        

	// Update is called once per frame
	void Update () 
	{
	
	}
}
