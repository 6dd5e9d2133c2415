using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Static helpers for searching and shuffling child objects.
/// </summary>
public class CustomUtilities : MonoBehaviour {
	
	//returns a GameObject arrayi containing all the childeren of a particular GameObject by tag
	public static GameObject[] FindGameObjectsInChilderenWithTag(GameObject _parent, string _tag)
	{
		List<GameObject> _children = new List<GameObject>();
		// GetComponentsInChildren includes the parent's own Transform and skips inactive children,
		// so the parent can match and hidden objects never do.
		Transform[] _objs= _parent.GetComponentsInChildren<Transform>();
		foreach(Transform child in _objs)
		{
			// CompareTag expects a tag defined in the project's tag list.
			if(child.CompareTag(_tag))
			{
				_children.Add(child.gameObject);
				
			}
		}
		return _children.ToArray();
	}
	
	//returns a GameObject array containing all the childeren of a particular GameObject by Name
	public static GameObject[] FindGameObjectsInChilderenWithName(GameObject _parent, string _name)
	{
		List<GameObject> _children = new List<GameObject>();
		Transform[] _objs= _parent.GetComponentsInChildren<Transform>();
		foreach(Transform child in _objs)
		{
			// Exact, case-sensitive match on the name.
			if(child.name.Equals(_name))
			{
				_children.Add(child.gameObject);
				
			}
		}
		return _children.ToArray();
	}
	
	//returns GameObject array but with random index
	public static GameObject[] Randomize(GameObject[] input)
	{
		List<GameObject> modifiableList= new List<GameObject>(input);
		GameObject[] result= new GameObject[input.Length];
		
		System.Random rand = new System.Random();
		int i = 0;
		while (modifiableList.Count > 0)
		{
			// Picks one of the remaining items and removes it, so each item appears exactly once.
			// With 3 items there are 3, then 2, then 1 choices.
			int k = rand.Next(modifiableList.Count);
			
			result[i++] = modifiableList[k];
			modifiableList.RemoveAt(k);
		}
		return result;
	}

}
