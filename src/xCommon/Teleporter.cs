/*
 * Moves whatever enters this trigger to the position and rotation of pointTeleport, if the
 * collider's name or tag matches a list entry.
 */
using UnityEngine;

namespace soltaLix.xCommon
{
	public class Teleporter : MonoBehaviour
	{
		public Transform pointTeleport;

		public string[] otherNames;

		public string[] otherTags;

		void OnTriggerEnter(Collider other)
		{
			if(CheckCollider(other))
			{
				// Moves the collider's parent, so a body whose trigger is a child object moves as
				// a whole.
				Teleport(other.transform.parent);
			}
		}

		private bool CheckCollider(Collider other)
		{
			// With both lists empty, every collider passes.
			if(otherNames.Length == 0 && otherTags.Length == 0)
				return true;

			foreach (string name in otherNames)
			{
				if(name == other.name)
					return true;
			}
			foreach (string tag in otherTags)
			{
				if(tag == other.tag)
					return true;
			}

			return false;
		}

		private void Teleport(Transform other)
		{
			other.position = pointTeleport.position;
			other.rotation = pointTeleport.rotation;
		}
	}
}
