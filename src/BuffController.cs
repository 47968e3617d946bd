using UnityEngine;

/// <summary>
/// The buff bar: one child object per buff shown, named after the buff.
/// </summary>
public class BuffController : MonoBehaviour
{
	/// <summary>Equip position of the ring.</summary>
	public const int RING_POSITION = 4;
	public const string RING_BUFF = "ring";

	/// <summary>Shows or removes the icon of a buff.</summary>
	public void ShowBuffItem(string buff, bool show)
	{
		Transform item = transform.Find(buff);
		if (show && item == null)
		{
			GameObject go = new GameObject(buff);
			go.transform.parent = transform;
			go.transform.localScale = Vector3.one;
		}
		else if (!show && item != null)
		{
			item.parent = null;
			Destroy(item.gameObject);
		}
	}

	/// <summary>Removes every buff icon.</summary>
	public void RemoveAllBuffItem()
	{
		foreach (Transform child in transform)
		{
			child.parent = null;
			Destroy(child.gameObject);
		}
	}
}
