using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// The device side of the scene: the object that keeps the daily notifications, and the
	/// device's update address pointed at the update file of the resource service.
	/// </summary>
	static partial void BuildDevice(UIMsgReceive ui)
	{
		new GameObject("AndroidNotification").AddComponent<AndroidNotification>();
		com.brivania.library.SupportClass.mUpdateUrl = config.serverRes + "update/update.xml";
	}
}
