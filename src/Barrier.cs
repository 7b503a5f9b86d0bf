using UnityEngine;

/// <summary>
/// The barrier where the zombies stop; they wear its hp down there.
/// </summary>
public class Barrier : MonoBehaviour {
	public float hp;
}
