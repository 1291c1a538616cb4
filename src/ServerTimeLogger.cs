/*
 * On start, asks the web service for the server time and logs the DateTime it returns.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cross;
using Cross.WebService;

public class ServerTimeLogger : MonoBehaviour 
{
	void Start () {
	    Cross.WebService.Service.LoadServerTime((DateTime dt) => {
	        Debug.Log(dt);
	    });
	}
}
