/*
 * Spawns the item prefab here and launches it upward at 8 units per second.
 */
using UnityEngine;


public class EnemyDeadGifts : MonoBehaviour {
    
	public GameObject item;

	public void InstantiateGift() {
		if (item != null) {
			GameObject _item = Instantiate(item) as GameObject;
			_item.transform.position = this.transform.position;
			// The prefab must carry a Rigidbody.
			_item.GetComponent<Rigidbody>().velocity = Vector3.up*8;
		}
	}

}
