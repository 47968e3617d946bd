using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// One sliding notice of a newly opened function: its caption, icon and icon text, the
	/// atlases it takes them from, and a click on it closes it.
	/// </summary>
	const string NewFunctionNoticePrefab =
@"NewFunctionNotice: NewFunctionNotice ClickPanelItems UISprite BoxCollider UIButtonMessage
  - NewFunctionNotice.clickPanelItems = @
  - NewFunctionNotice._ActivityAtlas = ActivityIcon/ActivityIcon Atlas
  - NewFunctionNotice._NewFunctionAtlas = NewFunctionNotice/NewFunctionNotice Atlas
  - ClickPanelItems.label = @Label
  - ClickPanelItems.icon = @Icon
  - ClickPanelItems.iconText = @IconText
  - UISprite.spriteName = ""di""
  - UIButtonMessage.functionName = ""Close""
  Icon: UISprite
    - position = (-90,0,0)
  IconText: UISprite
    - position = (-90,-40,0)
  Label: UILabel
    - position = (30,0,0)
";

	/// <summary>
	/// The new-function notices at the lower right (panel and controller on one object), and the
	/// shortcut bar's new-function tip that hands each announced function to them.
	/// </summary>
	static partial void BuildNotices(UIMsgReceive ui)
	{
		GameObject panelObject = Child(ui.rightAnchor.gameObject, "NewFunctionPanel");
		panelObject.transform.localPosition = new Vector3(-160, -360, 0);
		panelObject.AddComponent<UIPanel>();
		NewFunctionPanel panel = panelObject.AddComponent<NewFunctionPanel>();
		panel.control = panelObject.AddComponent<NewFunctionNoticeController>();
		panel.prefab = Prefab.Parse(NewFunctionNoticePrefab);

		GameObject tipObject = Child(ui.mShortcutBar.gameObject, "NewFunctionTip");
		tipObject.transform.localPosition = new Vector3(0, 90, 0);
		tipObject.AddComponent<BoxCollider>();
		NewFunctionTip tip = tipObject.AddComponent<NewFunctionTip>();
		tip.mTip = Child(tipObject, "Tip");
		tip.mTipLab = Label(tip.mTip, "TipLab");
		tip.mTip.SetActive(false);
		tip.mNoticePanel = panel;
		ui.mShortcutBar.NewFunctionTip = tip;
	}
}
