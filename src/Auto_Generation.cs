/*
 * Keeps three pools of PoolObject instances, indexed 0 to 2 and parented under this object; Start
 * fills them inactive, GetPoolObject hands one out, and Reset deactivates them all to return them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Auto_Generation : MonoBehaviour 
{
	public bool Grow;
	public int PoolAmount;
	public GameObject[] PoolObject;
	private Dictionary<int, List<GameObject>> PoolObjects;
	public MainGameSystem CheckMiddle;
	
	private void Start () 
	{
		PoolObjects = new Dictionary<int, List<GameObject>>();
		for(int n = 0; n < 3; n++)
		{
			PoolObjects.Add(n, new List<GameObject>());
			// Pool 0 is prefilled only when Middle is set; otherwise it stays empty until Grow
			// adds to it.
			if(CheckMiddle.Middle || n != 0)
			{
				for(int i = 0; i < PoolAmount; i++)
				{
					GameObject g = (GameObject)Instantiate(PoolObject[n]);
					g.transform.parent = this.transform;
					PoolObjects[n].Add(g);
					g.SetActive(false);
				}
			}
		}
	}
	
	public GameObject GetPoolObject(int type)
	{
		for(int n = 0; n < PoolObjects[type].Count; n++)
		{
			// The object is returned still inactive, so the caller must activate it or the next
			// call returns the same one again.
			if(!PoolObjects[type][n].activeInHierarchy)
			{
				return PoolObjects[type][n];
			}
			
		}
		if(Grow)
		{
			GameObject g = (GameObject)Instantiate(PoolObject[type]);
			g.transform.parent = this.transform;
			PoolObjects[type].Add(g);
			return g;
		}
		return null;
	}
	
	public void Reset()
	{
		for(int n = 0; n < 3; n++)
		{
			for(int i = 0; i < PoolObjects[n].Count; i++)
			{
				PoolObjects[n][i].SetActive(false);
			}
		}
	}
}
