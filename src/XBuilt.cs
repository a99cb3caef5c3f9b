/*
 * Pushes the object along its forward axis while stretching its local z scale, then deactivates it
 * once the delay countdown runs out. delay must be positive when the object is enabled, or the
 * first Update deactivates it. For objects not flagged IsMine, one random clip from the shared
 * builtSoundList plays once per enable when the object comes within soundRange of the view entity.
 */
using UnityEngine;

public class XBuilt : MonoBehaviour {
	private float sqrSoundRange;
	private bool bPlaySound;
	public float soundRange = 3.0f;

	[HideInInspector]
	public float scale;
	[HideInInspector]
	public float scaleDelta = 10.0f;
	[HideInInspector]
	public float scaleMin;
	[HideInInspector]
	public float scaleMax = 50.0f;
	[HideInInspector]
	public float delay = 0;
	[HideInInspector]
	public float speed = 1.0f;

	public bool IsMine { set; get; }

	void Start () {
		
	}
	void OnEnable () {
		bPlaySound = false;
		// Squared so the distance check needs no square root; a range of 3 compares against 9.
		sqrSoundRange = soundRange * soundRange;
	}
	void Update ()
	{
		delay -= Time.deltaTime;

		if (delay <= 0)
		{
			delay = 0;
			gameObject.SetActive(false);
			return;
		}

		// Each frame adds the whole scaleMin plus deltaTime*scaleDelta, so growth per frame is at
		// least scaleMin; the result is capped at scaleMax.
		scale += (scaleMin + Time.deltaTime * scaleDelta);
		// Speed rises by 1 per second, so forward motion accelerates over the lifetime.
		speed += Time.deltaTime;

		if (scale >= scaleMax)
		{
			scale = scaleMax;
		}

		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, scale);
		gameObject.transform.position = gameObject.transform.position + (gameObject.transform.forward * Time.deltaTime * speed);

		UpdateSound();
	}

	private void UpdateSound() {
		if (XDevice.deviceLevel == eDeviceLevel.Low) {
            return;
        }

		if (IsMine || bPlaySound || XEntityController.ViewEntity == null || builtSoundList == null || builtSoundList.Length <= 0) {
			return;
		}

		if (Vector3.SqrMagnitude(transform.position - XEntityController.ViewEntity.transform.position) < sqrSoundRange) {
			XSoundManager.Instance.PlayFXSound(builtSoundList[Random.Range(0, builtSoundList.Length)], false, transform.position);
			// Set after playing so the sound plays once per enable; OnEnable clears it.
			bPlaySound = true;
		}
	}

	public static AudioClip[] builtSoundList = null;
}
