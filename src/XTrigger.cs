/*
 * A MonoBehaviour whose Start and Update hooks are empty.
 */
using UnityEngine;

public class XTrigger : MonoBehaviour{
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}
}
