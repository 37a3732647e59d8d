/*
 * Holds a look-at object; on Start it defaults to this object's root when none was assigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour 
{
	public GameObject LootAtObject;
	void Start () 
	{
		if ( LootAtObject == null ) LootAtObject = this.transform.root.gameObject;
	}
}
