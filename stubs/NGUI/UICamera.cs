// Replacement of NGUI's UICamera: the camera script that turns touches on UI objects into events (OnClick).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// There is no touch screen here: the host clicks an object with Click, and the object gets
/// OnClick as NGUI sends it. Like NGUI's raycast, a click reaches only an object whose layer is
/// in the eventReceiverMask of a live UICamera.
/// </summary>
public class UICamera : MonoBehaviour
{
	/// <summary>Bit mask of the layers whose objects receive events; -1 means all.</summary>
	public int eventReceiverMask = -1;

	/// <summary>The Camera of the first live UICamera.</summary>
	public static Camera mainCamera
	{
		get
		{
			List<UICamera> cams = LiveCameras();
			return cams.Count == 0 ? null : cams[0].GetComponent<Camera>();
		}
	}

	/// <summary>Clicks go from the host: OnClick is sent to go (reaching its UIButtonMessage,
	/// UIEventListener and scripts) when it is active, its BoxCollider (if any) is enabled and a
	/// live UICamera listens to its layer.</summary>
	public static void Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null && !box.enabled) return;
		bool heard = false;
		foreach (UICamera cam in LiveCameras())
			if ((cam.eventReceiverMask & (1 << go.layer)) != 0) heard = true;
		if (!heard) return;
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	static List<UICamera> LiveCameras()
	{
		List<UICamera> cams = new List<UICamera>();
		foreach (GameObject root in EngineLoop.Roots)
			foreach (UICamera cam in root.GetComponentsInChildren<UICamera>())
				if (cam.enabled) cams.Add(cam);
		return cams;
	}
}
