using UnityEngine;
using TypeDefine;

public class CardOpenEvent : MonoBehaviour {

	public GameObject objCardOpenEffect;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Needs objCardOpenEffect assigned. Nothing in this class turns it back off.
	/// </summary>
	public void ShowcardOpenEffect()
	{
		objCardOpenEffect.SetActive(true);
	}
}
