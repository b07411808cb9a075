/*
 * Disables the BoxCollider on every active GameObject that is tagged Untagged and has one,
 * scanning the whole loaded scene on each call.
 */
using UnityEngine;

public class ColliderButton : MonoBehaviour {


	public void DeleteColliders()
	{
		var PlatformObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
    
        foreach (var platform in PlatformObjects)
        {
			if (platform.tag == "Untagged" &&
				platform.GetComponent<BoxCollider>()!=null) 
			{
				platform.GetComponent<BoxCollider>().enabled=false;
			}
        }
		Debug.Log("Collider disable Process Done!!");
	}

}
