/*
 * One tube slot: its head object and its gimic objects, indexed by GimicType.
 */
using UnityEngine;

public class TubeChildren : MonoBehaviour {

	public GameObject head;
	public GameObject[] gimics;

}
