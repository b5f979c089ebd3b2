using UnityEngine;

/// <summary>
/// Scrolls the credits upward at 100 units per second. Each enable restarts it at y −550, and it
/// stops at 225, which takes about 7.75 s.
/// </summary>
public class ScriptScrollCredit : MonoBehaviour {
	float _speed = 100;
	float _startPosition = -550f;
	float _lastPosition = 225;

	void OnEnable(){
		transform.localPosition = new Vector3(transform.localPosition.x, _startPosition, transform.localPosition.z);
	}
	void Update(){
		// Movement halts once y reaches 225. The last frame's step can carry it slightly past that
		// point.
		if(transform.localPosition.y < _lastPosition){
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y+ _speed * Time.deltaTime, transform.localPosition.z);
		}
	}
}
