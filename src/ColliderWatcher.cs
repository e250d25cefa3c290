/*
 * Keeps a list of the colliders currently touching or overlapping this object's collider, fed by
 * both collision and trigger callbacks. Registered enter and exit listeners hear about each
 * change. Problems are only logged, never thrown. Disabling the component turns the collider off
 * and unlinks every listed collider from both sides, so exit listeners here and on each partner
 * watcher fire as the list empties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColliderWatcher : MonoBehaviour {

	/// <summary>
	/// Listener signature; it receives the other collider that entered or left.
	/// </summary>
	public delegate void DelegateCollider (Collider colliderOther);

	Collider 			colliderSelf;
	List<Collider>		listColliderOther	=	new List<Collider>();

	DelegateCollider	OnEnterEventSender;
	DelegateCollider	OnExitEventSender;



	void Awake () {

		colliderSelf = this.GetComponent<Collider>();
	
		if (colliderSelf != null) {

			// This check only logs. A solid collider whose rigidbody sits on another transform is
			// still watched.
			if (!colliderSelf.isTrigger && colliderSelf.attachedRigidbody != null && colliderSelf.attachedRigidbody.transform != this.transform) {
				Debug.Log("ERROR: The rigidbody, ColliderWatcher, and collider must all be attached to the same transform.  They cannot be nested");
			}

		} else {
			Debug.Log("ERROR: No collider");
		}
	}


	public void OnCollisionEnter (Collision collisionOtherIn) {

		Debug.Log(this.gameObject.name + ".OnCollisionEnter");

		AddColliderToList (collisionOtherIn.collider);
}
	
	public void OnCollisionExit (Collision collisionOtherIn) {

		Debug.Log(this.gameObject.name + ".OnCollisionExit");

		RemoveColliderFromList (collisionOtherIn.collider);
	}



	public void OnTriggerEnter (Collider colliderIn) {

		Debug.Log(this.gameObject.name + ".OnTriggerEnter");
		
		AddColliderToList (colliderIn);
	}
		
	public void OnTriggerExit (Collider colliderIn) {

		Debug.Log(this.gameObject.name + ".OnTriggerExit");
		
		RemoveColliderFromList (colliderIn);
	}





	void AddColliderToList (Collider colliderOtherIn) {

		// A second enter for a collider already listed is logged and does not notify listeners
		// again. Each collider is therefore reported once until it leaves.
		if (!listColliderOther.Contains (colliderOtherIn)) {

			listColliderOther.Add (colliderOtherIn);

			// A collider without a watcher is still tracked, but OnDisable cannot unlink this
			// object from its side.
			if (colliderOtherIn.GetComponent<ColliderWatcher>() == null) {
				Debug.Log ("ERROR: ColliderOther does not contain ColliderWatcher: " + colliderOtherIn.gameObject.name + " " + colliderOtherIn.transform.root.gameObject.name);
			}

			if (OnEnterEventSender != null) {
				OnEnterEventSender (colliderOtherIn);
			}

		} else {
			Debug.Log("ERROR: Already contains collider: Should never happen");
		}
	}

	void RemoveColliderFromList (Collider colliderOtherIn) {
		// An exit for an unlisted collider, such as one that a partner's OnDisable has already
		// removed, is logged and ignored.
		if (listColliderOther.Contains(colliderOtherIn)) {
		
			listColliderOther.Remove(colliderOtherIn);
		
			Debug.Log ("" + this.gameObject.name + ".RemoveCollider: newCount=" + listColliderOther.Count);

			if (OnExitEventSender != null) {
				OnExitEventSender (colliderOtherIn);
			}

		} else {
			Debug.Log ("ERROR: List does not contain collider.  It cannot be removed.  Should never happen.");
		}
	}

		
	void OnEnable() {
		colliderSelf.enabled = true;
	}

	void OnDisable() {

		colliderSelf.enabled = false;

		// The loop runs backward because each pass removes the current entry. With [A, B], it
		// handles B at index 1 and then A at index 0, so no index shifts under the loop.
		for (int index = listColliderOther.Count - 1; index >= 0; index--) {
			
			ColliderWatcher colliderWatcherOther = FindColliderWatcher (listColliderOther[index]);

			// FindColliderWatcher returns null when the other collider has no ColliderWatcher or
			// was destroyed; then only this side is unlinked.
			if (colliderWatcherOther != null) {
				// Removes this collider from the partner's list first, which fires the partner's
				// exit listeners. The line after removes the partner from this list and fires this
				// object's exit listeners.
				colliderWatcherOther.RemoveColliderFromList (colliderSelf);
			}

			RemoveColliderFromList (listColliderOther[index]);
		}
	}

	/// <summary>
	/// A null listener is logged and not added; the same applies to exit listeners.
	/// </summary>
	public void AddListenerEnter (DelegateCollider delegateColliderIn) {
		if (delegateColliderIn != null) {
			OnEnterEventSender += delegateColliderIn;
		} else {
			Debug.Log ("ERROR: Null");
		}
	}

	public void AddListenerExit (DelegateCollider delegateColliderIn) {
		if (delegateColliderIn != null) {
			OnExitEventSender += delegateColliderIn;
		} else {
			Debug.Log ("ERROR: Null");
		}
	}

	static ColliderWatcher FindColliderWatcher (Collider colliderIn) {
		if (colliderIn != null) {
			ColliderWatcher colliderWatcher = colliderIn.GetComponent<ColliderWatcher>();
			if (colliderWatcher == null) {
				Debug.Log ("ERROR: No attached ColliderWatcher");
			}
		
			return colliderWatcher;
	
		} else {
			Debug.Log ("ERROR");
	
			return null;
		}
	}
}
