using UnityEngine;

/// <summary>
/// A bunker on the field, numbered by its place in ManagerLevelup.bunkerList.
/// </summary>
public class Bunker : MonoBehaviour {
	public int num;
	public Arrow arrow;
	public bool isConstructed;
	// Transforms whose Gun and grenade are the equipped ones.
	public Transform gun;
	public Transform grenade;
}
