/*
 * Turns an XML description of a newly opened function into a notice. The notice gets a label, an
 * icon sprite and an icon-text sprite. Awake fills three lookup tables that map a function name to
 * sprite names. ParseXml loads the XML, extracts the label and name, stores the name as Key,
 * applies the sprites and returns this object. For three names it also sends a UI message. Close
 * hands the object back to NewFunctionNoticeController to be animated out and destroyed.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class NewFunctionNotice : MonoBehaviour {
    public const int ICON_WIDTH = 94;
    public const int ICON_HEIGHT = 94;
    public ClickPanelItems clickPanelItems;
    /// <summary>
    /// Set from the parsed name; the controller uses it to reject a second notice with the same
    /// name and removes it when the notice closes.
    /// </summary>
    public string Key{ get; private set; }
    public  UIAtlas _ActivityAtlas;
    public  UIAtlas _NewFunctionAtlas;
    /// <summary>
    /// Function name to sprite name in _NewFunctionAtlas. _ActivityAtlasParam does the same for
    /// _ActivityAtlas, and _IconTextParam maps to the text sprite shown beside the icon.
    /// </summary>
    private Dictionary<string, string> _NewFunctionAtlasParam = new Dictionary<string, string>();
    private Dictionary<string, string> _ActivityAtlasParam = new Dictionary<string, string>();
    private Dictionary<string, string> _IconTextParam = new Dictionary<string, string>();
    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each name may appear only once per table.
    /// Different names may share a sprite, as "公会" and "加入公会" do.
    /// </summary>
    private void Awake()
    {
        InitGameUIAtlas();
        InitActivityAtlas();
        InitIconText();
    }
    private void InitIconText()
    {
        _IconTextParam.Add("技能", "jineng_zi");
        _IconTextParam.Add("锻造", "qianghua_zi");
        _IconTextParam.Add("公会", "gonghui_zi");
        _IconTextParam.Add("加入公会", "gonghui_zi");
        _IconTextParam.Add("坐骑", "Mount_zi");
        _IconTextParam.Add("排行","paihang_zi");
        _IconTextParam.Add("元神", "yuanshen_zi");
        _IconTextParam.Add("翅膀", "chibang_zi");
        _IconTextParam.Add("勋章", "xunzhang_zi");
        _IconTextParam.Add("三足鼎立","szdl_zi");
        _IconTextParam.Add("经验副本", "jyfb_zi");
        _IconTextParam.Add("降妖除魔","xycm_zi");
        _IconTextParam.Add("BOSS挑战", "bosstz_zi");
        _IconTextParam.Add("神识之塔", "sszt_zi");
        _IconTextParam.Add("屠魔战场","tmzc_zi");
        _IconTextParam.Add("混沌战场", "hdzc_zi");
    }
    private void InitGameUIAtlas()
    {
        _NewFunctionAtlasParam.Add("技能", "Skill");
        _NewFunctionAtlasParam.Add("锻造", "qianghua");
        _NewFunctionAtlasParam.Add("公会","gonghui");
        _NewFunctionAtlasParam.Add("加入公会", "gonghui");
        _NewFunctionAtlasParam.Add("坐骑", "Mount");
        _NewFunctionAtlasParam.Add("排行", "paihangbang");
        _NewFunctionAtlasParam.Add("元神", "yuanshen");
        _NewFunctionAtlasParam.Add("翅膀", "chibang");
        _NewFunctionAtlasParam.Add("勋章", "Medal");
        _NewFunctionAtlasParam.Add("三足鼎立","szdl");
        _NewFunctionAtlasParam.Add("经验副本","jyfb");
        _NewFunctionAtlasParam.Add("降妖除魔" ,"xycm");
        _NewFunctionAtlasParam.Add("BOSS挑战", "bosstz");
        _NewFunctionAtlasParam.Add("神识之塔", "sszt");
        _NewFunctionAtlasParam.Add("屠魔战场","tmzc");
        _NewFunctionAtlasParam.Add("一键出售", "sell");
        _NewFunctionAtlasParam.Add("混沌战场", "hdzc");
    }
    private void InitActivityAtlas()
    {
        _ActivityAtlasParam.Add("在线奖励",  "zxjl");
        _ActivityAtlasParam.Add("等级礼包",  "djlb");
        _ActivityAtlasParam.Add("每日签到",  "mrqd");
        _ActivityAtlasParam.Add("七日豪礼",  "qrhl");
        _ActivityAtlasParam.Add("活跃度" ,"hyd");
        _ActivityAtlasParam.Add("聚宝八卦" , "jbbg");
        _ActivityAtlasParam.Add("离线经验" , "lxjy");
        _ActivityAtlasParam.Add("首充礼包" , "sclb");
        _ActivityAtlasParam.Add("至尊会员" , "zzhy");
        _ActivityAtlasParam.Add("VIP福利" , "zzhy");
        _ActivityAtlasParam.Add("神器神甲" , "sqsj");
        _ActivityAtlasParam.Add("珠光宝气" , "zgbq");
        _ActivityAtlasParam.Add("百万富翁" , "bwfw");
        _ActivityAtlasParam.Add("千万富翁" , "qwfw");
        _ActivityAtlasParam.Add("七日充值" , "qrczdl");
        _ActivityAtlasParam.Add("基金" , "jj");
        _ActivityAtlasParam.Add("强化石礼包","qhlb");
        _ActivityAtlasParam.Add("累计充值", "ljcz");
    }
    /// <summary>
    /// Returns null only when the string fails to parse. XML with no NewFunction element still
    /// returns this object, with Key and label set to empty strings.
    /// </summary>
    public GameObject ParseXml(string xml)
    {
        XmlDocument doc = LoadXml(xml);
        if (doc == null)
        {
            return null;
        }

        ItemData data = InitData(doc);
        Key = data.iconName;
        NewFunctionSpecialOpen(data);
        InitObject(data);
        return gameObject;
    }
    /// <summary>
    /// Only these three names trigger the msg_to_ui_SkillNewTips message, which is delivered to
    /// Global.mUIReceive through SendMessage("uiToui").
    /// </summary>
    private static void NewFunctionSpecialOpen(ItemData data)
    {
        if (data.iconName == "翅膀"|| data.iconName=="勋章"||data.iconName=="坐骑")
        {
            InterSource.Msgparam msgp = new InterSource.Msgparam();
            msgp.msgType = (int)UIConfig.Messageall.msg_to_ui_SkillNewTips;
            msgp.param = data.iconName;
            Global.mUIReceive.SendMessage("uiToui", msgp);
        }
    }
    private void InitObject(ItemData data)
    {
        SetLabel(clickPanelItems.label, data.label);
        SetSprite(clickPanelItems.icon, data.iconName);
        SetIconText(clickPanelItems.iconText, data.iconName);
    }
    /// <summary>
    /// A name missing from the table leaves the sprite unchanged. Passing false means a text sprite
    /// keeps its size unless it exceeds 94 on a side.
    /// </summary>
    private void SetIconText(UISprite sprite, string iconName)
    {
        if (_IconTextParam.ContainsKey(iconName))
        {
            sprite.atlas = _NewFunctionAtlas;
            sprite.spriteName = _IconTextParam[iconName];
            ApplyWidthAndHeight(sprite,false);
        }
    }
    /// <summary>
    /// ItemData is a struct here: its fields are assigned individually before use, and it is passed
    /// by ref so InitOneFunction can fill in this local copy.
    /// </summary>
    private ItemData InitData(XmlDocument doc)
    {
        ItemData data;
        data.iconName = string.Empty;
        data.label = string.Empty;
        foreach (XmlNode root in doc.ChildNodes) 
        {
            if (root.Name == "NewFunction")
            {
                InitOneFunction(ref data, root);
            }
        }
        return data;
    }

    /// <summary>
    /// Only the first child of NewFunction is examined, so that child must exist and be named
    /// "Function". A "lable" child supplies the label from its text attribute, which must be
    /// present, and a "name" child supplies the icon name from its inner text. If either appears
    /// more than once, the last one wins.
    /// </summary>
    private void InitOneFunction(ref ItemData data, XmlNode root)
    {
        XmlNode functionNode = root.ChildNodes[0];
        if (functionNode.Name == "Function")
        {
            foreach (XmlNode item in functionNode.ChildNodes)
            {
                if (item.Name == "lable")
                {
                    data.label = item.Attributes["text"].Value;
                }
                if (item.Name == "name")
                {
                    data.iconName = item.InnerText;
                }
            }
        }
    }
    private XmlDocument LoadXml(string xml)
    {
        XmlDocument doc = new XmlDocument();
        // With no resolver, DTDs and external entities referenced by the XML are not fetched while
        // loading.
        doc.XmlResolver = null;
        try
        {
            doc.LoadXml(xml);
        }
        catch
        {
            doc = null; 
        }
        return doc;
    }
    private void LoadPrefabs()
    {
        _ActivityAtlas = Resources.Load("ActivityIcon/ActivityIcon Atlas", typeof(UIAtlas)) as UIAtlas;
        _NewFunctionAtlas = Resources.Load("NewFunctionNotice/NewFunctionNotice Atlas", typeof(UIAtlas)) as UIAtlas;
    }
    private void SetSprite(UISprite sprite, string spritename)
    {
        if (sprite != null)
        {
            SetSpriteByIcon(sprite, spritename);   
        }        
    }
    /// <summary>
    /// A name found in both tables would end up with the activity atlas, because that one is
    /// applied second. A name found in neither leaves the sprite as it was.
    /// </summary>
    private void SetSpriteByIcon(UISprite sprite, string icon)
    {
        if (_NewFunctionAtlasParam.ContainsKey(icon))
        {
            setAtlasAndSpriteName(sprite, _NewFunctionAtlas, _NewFunctionAtlasParam, icon);
        }
        if (_ActivityAtlasParam.ContainsKey(icon))
        {
            setAtlasAndSpriteName(sprite, _ActivityAtlas, _ActivityAtlasParam, icon);
        }
    }
    private void setAtlasAndSpriteName(UISprite sprite, UIAtlas atlas, Dictionary<string, string> atlasParam, string icon)
    {
        sprite.atlas = atlas;
        sprite.spriteName = atlasParam[icon];
        ApplyWidthAndHeight(sprite,true);
    }
    /// <summary>
    /// The sprite is first set to its native size. If it is taller than 94, it is clamped to a
    /// height of 94. Otherwise a picture, or any sprite wider than 94, is set to a width of 94. For
    /// example, 80x120 takes the height branch and 120x80 the width branch. A 60x60 text sprite
    /// stays 60x60, while a 60x60 picture is stretched to a width of 94.
    /// </summary>
    private void ApplyWidthAndHeight(UISprite sprite, bool isPicture)
    {
        sprite.MakePixelPerfect();
        if (sprite.height>ICON_HEIGHT)
        {
            sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            sprite.height = ICON_HEIGHT;
        }
        else if (isPicture || sprite.width > ICON_WIDTH)
        {
            sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            sprite.width = ICON_WIDTH;
        }
    }
    private void SetLabel(UILabel label, string text)
    {
        label.text = text;
    }

    /// <summary>
    /// An iTween component is present while a move is running, so a close request during an
    /// animation is ignored.
    /// </summary>
    public void Close() {
        if (this.gameObject.GetComponent<iTween>() == null)
        {
            NewFunctionNoticeController.Instance.CloseTween(this.gameObject);
        }
    }
}
