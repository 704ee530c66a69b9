/*
 * Spawns AnalyticsObj at start only when no object tagged "analytics" is found, and otherwise just
 * logs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
	int Counter;

	public GameObject AnalyticsObj;
	
	
	void Awake ()
	{
	}

	void Start () 
	{
	
		if (GameObject.FindGameObjectWithTag("analytics")) 
		{
			Debug.Log("AlreadyGenerated ::::::::");
		} 
		else 
		{		
			Instantiate(AnalyticsObj);
		}
	}

	/// <summary>
	/// Logs the pointer event's selected object.
	/// </summary>
	void OnButtonPressed (PointerEventData ev) 
	{
		Debug.Log("btn :::::::::::: " + ev.selectedObject);
	}
	
}
