using UnityEngine;

/// <summary>
/// Arrow over a bunker that bobs up and down about where it stood while it is on.
/// </summary>
public class Arrow : MonoBehaviour {
	public bool isUpAndDown;
	public Vector3 pOriginal;
	public float t0;
	
	void Update () {
		if(isUpAndDown){
			// A tenth of a unit up and down, once a second.
			transform.position = pOriginal + new Vector3(0, 0.1f*Mathf.Sin((Time.time-t0)*2*Mathf.PI), 0);
		}
	}
	
	public void StartUpAndDown () {
		if(!isUpAndDown){
			pOriginal = transform.position;
			t0 = Time.time;
			isUpAndDown = true;
		}
	}
	
	public void StopUpAndDown () {
		if(isUpAndDown){
			transform.position = pOriginal;
			isUpAndDown = false;
		}
	}
}
