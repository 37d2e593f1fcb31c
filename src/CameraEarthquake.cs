using UnityEngine;

/// <summary>
/// On the main camera. ShakeCam moves the camera by a random offset of up to strength; the strength
/// holds for delay seconds, then drops by drag each frame to 0. A new call restarts the shake.
/// </summary>
public class CameraEarthquake : MonoBehaviour {

	float strength;
	float drag;
	float holdTime;
	Vector3 offset;

	public void ShakeCam(float delay, float shakeStrength, float shakeDrag) {
		holdTime = delay;
		strength = shakeStrength;
		drag = shakeDrag;
	}

	void LateUpdate () {
		// The last offset is undone first, so the camera stays where the follow script puts it.
		transform.position -= offset;
		if (holdTime > 0) {
			holdTime -= Time.deltaTime;
		} else {
			strength = Mathf.MoveTowards(strength, 0, drag);
		}
		offset = new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0);
		transform.position += offset;
	}
}
