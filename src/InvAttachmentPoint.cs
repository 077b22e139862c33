/*
 * Keeps at most one instance of a prefab as a child of this transform, and replaces it when a
 * different prefab is attached.
 */
using UnityEngine;

/// <summary>
/// Attachment point is a simple script that busies itself with attaching other objects to it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Holds the last prefab, so attaching the same one again returns the existing child without
	/// rebuilding it.
	/// </summary>
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Instantiate the prefab and attach it to the attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old child is destroyed before any new one is made, so a null prefab just clears
			// the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform trans = mChild.transform;
				trans.parent = t;
				// Parenting keeps the world pose, so the local values are reset to place the child
				// exactly on the point at unit scale.
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.identity;
				trans.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
