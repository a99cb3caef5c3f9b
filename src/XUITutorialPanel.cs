using UnityEngine;

[System.Serializable]
public class XUITutorialPanel
{
	public GameObject objParent;	//텍스트 및 이미지들 정보
	public UILabel txtDesc;
}
