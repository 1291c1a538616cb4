/*
 * Holds only an Index property that others can read but only this class can set.
 */
using Cross.Android;
using UnityEngine;
using UnityEngine.UI;

public class Stage
{
	public int Index
	{
		get;
		private set;
	}
}
