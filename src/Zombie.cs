using UnityEngine;

/// <summary>
/// A zombie that walks in from the right edge to the barrier and wears its hp down there.
/// </summary>
public class Zombie : MonoBehaviour {
	public ManagerGameplay mGameplay;
	public float hp;
	public float speedFactor;
	public float speed;
	// Barrier hp taken per second.
	public float damage;
	public int gold;
	public bool hasShield;
	// Width and height in units, about the position.
	public Vector2 size;
	public Transform metalSplashPref;
	
	void Awake () {
		mGameplay = GameObject.Find("ManagerGameplay").GetComponent<ManagerGameplay>();
		hp *= mGameplay.hpScale;
		speed = mGameplay.zSpeedAverage*speedFactor;
		transform.position = new Vector3(Screen.width/100f + size.x/2, Random.Range(1f, 3f), 0);
	}
	
	void Update () {
		if(transform.position.x-size.x/2 > mGameplay.barrier.transform.position.x){
			transform.position -= new Vector3(speed*Time.deltaTime, 0, 0);
		} else {
			mGameplay.barrier.hp -= damage*Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Takes a shot at a point, if the point is on it: the top quarter is the head and takes double
	/// damage; a shield stops a body shot with a spark.
	/// </summary>
	public bool OnHit (Vector3 p, float damage) {
		Vector3 d = p - transform.position;
		if(Mathf.Abs(d.x)>size.x/2 || Mathf.Abs(d.y)>size.y/2){
			return false;
		}
		bool isHeadshot = d.y>size.y/4;
		if(hasShield && !isHeadshot){
			(Instantiate(metalSplashPref) as Transform).GetComponent<MetalSplash>().Initialize(p, Random.Range(0f, 360f));
		} else {
			OnDamage(isHeadshot ? damage*2 : damage, isHeadshot);
		}
		return true;
	}
	
	public void OnDamage (float damage, bool isHeadshot) {
		hp -= damage;
		if(hp<=0){
			mGameplay.OnZombieKilled(this, isHeadshot);
		}
	}
}
