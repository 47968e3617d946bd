/*
 * Forwards a click on this item to its Mount, passing mMountID.
 */
using UnityEngine;

public class MountItem : MonoBehaviour {
	public Mount mMount;
	public int mMountID;
	public UITexture ItemTexture;
	public UISprite ItemSprite;
	
	void OnClick() {
		mMount.MountItem_Click(mMountID);
	}
}
