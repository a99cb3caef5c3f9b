/*
 * Shows a hit marker for showTime seconds whenever a non-null Target is assigned. Each frame it
 * rotates the marker about Z by the signed angle between the player entity's forward and the
 * direction to the target, and it deactivates itself when the time runs out or either object is
 * gone.
 */
using UnityEngine;

public class XHitIndicator : MonoBehaviour {

	private float hideTime;
	public float showTime = 0.25f;

	private GameObject _target;
	public GameObject Target
	{
		get 
		{
			return _target;
		}
		set 
		{
			_target = value;

			if (_target == null)
				return;

			// 재생 시간 설정
			hideTime = showTime;

			// 이미지 표출
			gameObject.SetActive(false);
			// Turning off and on restarts the marker even if it was already showing.
			gameObject.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateObject();
	}
	void UpdateObject()
	{
		// 출력 중지 검사
		hideTime -= Time.deltaTime;
		if (hideTime < 0f || Target == null || XEntityController.Entity == null)
		{
			gameObject.SetActive(false);
			return;
		}

		// 방향 계산
		Vector3 direction = (Target.transform.position - XEntityController.Entity.transform.position).normalized;
		float angle = Vector3.Angle(direction, XEntityController.Entity.transform.forward);
		direction = Vector3.Cross(direction, XEntityController.Entity.transform.forward);
		if (direction.y < 0)
			angle = -angle;
		transform.rotation = Quaternion.Euler(0f, 0f, angle);
	}
}
