/*
 * Tracks when daily timed activities are open by comparing an estimated server clock time against
 * time ranges loaded from an XML file. GetRCHDData picks a cached or bundled file path and starts
 * the GetXmlData coroutine, which fills AllRCHDTimes, BossState and CheckBossState and then
 * schedules CheckServerTime to run once a minute. Each check turns the current server time into an
 * HHmm integer and counts the ordinary entries whose range contains it. For boss entries it sends
 * an icon message instead. SetRCHDEffect publishes the count to the activity dictionaries and
 * refreshes the map and activity UI only when the count has changed.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using InterMsg;
using InterMsg.Client;

public partial class UIMsgReceive : MonoBehaviour
{
    void CheckServerTime()//获取服务器时间
    {
        // Skips the check until the client, its main character and the map target exist, so
        // nothing is counted before login finishes.
        if (Global.mInterClient == null || Global.mInterClient.mMainCharacter == null||DisplayMap.mTarget == null)
            return;
        long nowTicks = DateTime.Now.ToUniversalTime().Ticks;
        int loginServerTime = Global.mInterClient.mMainCharacter.mLoadtime;
        // Ticks are 100-nanosecond units, so dividing the elapsed ticks since LoginTime by
        // 10,000,000 gives whole seconds; adding them to the login-time server stamp estimates the
        // server time now.
        int seconds = (int)((nowTicks - LoginTime)/10000000L);
        int NowServerTime = loginServerTime + seconds;
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros multiplies seconds by 10,000,000 to get ticks, e.g. 100 seconds
        // becomes 1000000000 ticks.
        long ServerLongTime = long.Parse(NowServerTime.ToString() + "0000000");
        System.TimeSpan toNowTime = new System.TimeSpan(ServerLongTime);
        System.DateTime ServerDateTime = startTime.Add(toNowTime);
        // The epoch start was shifted to local time, so the result is a local clock reading packed
        // as HHmm, e.g. 14:05 becomes 1405.
        mServerNowTime = int.Parse(ServerDateTime.ToString("HHmm"));

		if (AllRCHDTimes != null && AllRCHDTimes.Count > 0)
		{
	        // The count is rebuilt from zero on every pass, so it reflects only the ranges that
	        // are open right now.
	        RCHDCount = 0;
	        for (int i = 0; i < AllRCHDTimes.Count; i++)
	        {
				string rchdtime = AllRCHDTimes[i];
				if(rchdtime.Contains("/"))
				{
					string[] Alltime = rchdtime.Split('/');
					// A boss entry has a first segment whose part after the first underscore is
					// the boss id, and the later segments are time ranges.
					if(rchdtime.Contains("BOSS"))
					{
						string BossId = string.Empty;
						for(int j = 0; j < Alltime.Length; j++)
						{
							if(!string.IsNullOrEmpty(Alltime[j]))
							{
								if(j == 0)
								{
		                            if (Alltime[j].Contains("_") && Alltime[j].Split('_').Length > 1)
		                                BossId = Alltime[j].Split('_')[1];
								}
								else
								{
									if(Alltime[j].Contains("-") && Alltime[j].Split('-').Length > 1)
									{
			                            int.TryParse(Alltime[j].Split('-')[0].Replace(":", string.Empty), out var LongStart);
			                            int.TryParse(Alltime[j].Split('-')[1].Replace(":", string.Empty), out var LongEnd);
			                            // Start is inclusive and end is exclusive: with the range
			                            // "12:00-13:30" (1200 to 1330), a time of 1200 matches and
			                            // 1330 does not.
			                            if(mServerNowTime >= LongStart && mServerNowTime < LongEnd && CheckBossState[BossId])
			                            {
			                                // Boss ranges send a message instead of adding to
			                                // RCHDCount, and the break stops after the first
			                                // matching range.
			                                Global.mInterClient.IconTalk("BossReliveTime", string.Empty,BossId);
			                                break;
			                            }
									}
								}
							}
						}
					}
					else
					{
						for(int j = 0; j < Alltime.Length; j++)
						{
							if(!string.IsNullOrEmpty(Alltime[j]) && Alltime[j].Contains("-") && Alltime[j].Split('-').Length > 1)
							{
		                        int.TryParse(Alltime[j].Split('-')[0].Replace(":", string.Empty), out var LongStart);
		                        int.TryParse(Alltime[j].Split('-')[1].Replace(":", string.Empty), out var LongEnd);
		                        if (mServerNowTime >= LongStart && mServerNowTime < LongEnd)
		                        {
		                            RCHDCount += 1;
									break;
								}
							}
						}
					}
				}
				else if(rchdtime.Contains("-") && rchdtime.Split('-').Length > 1)
				{
					// Entries without a slash have no colons removed, so they must already be
					// written as digits such as "1200-1330".
					int.TryParse(rchdtime.Split('-')[0], out var LongStart);
					int.TryParse(rchdtime.Split('-')[1], out var LongEnd);
					if (mServerNowTime >= LongStart && mServerNowTime < LongEnd)
					{
					    RCHDCount += 1;
					}
				}
			}
	        SetRCHDEffect();
		}
    }

    void SetRCHDEffect()
    {
        // Acting only on a change keeps the UI from being refreshed every minute when nothing has
        // changed.
        if (OldRCHDCount != RCHDCount)
        {
            OldRCHDCount = RCHDCount;
            if (mDisposeFlag == null)
                mDisposeFlag = new Dictionary<int, int>();
            if (mActivityNum == null)
                mActivityNum = new Dictionary<int, int>();

            // With no open activity, key 147 is removed from both dictionaries. Otherwise its flag
            // is reset to 0 and its number is set to the count.
            if (RCHDCount <= 0)
            {
                if (mDisposeFlag.ContainsKey(147))
                    mDisposeFlag.Remove(147);
                if (mActivityNum.ContainsKey(147))
                    mActivityNum.Remove(147);
            }
            else
            {
                if (mDisposeFlag.ContainsKey(147))
                    mDisposeFlag[147] = 0;
                else
                    mDisposeFlag.Add(147, 0);
                if (mActivityNum.ContainsKey(147))
                    mActivityNum[147] = RCHDCount;
                else
                    mActivityNum.Add(147, RCHDCount);
            }
            littleMap.SetActivityParam();
            if (_activityController != null)
                _activityController.RefreshItem();
        }
    }

    void GetRCHDData()
    {
        string SendUrl = InterSource.StaticData.SavePath + "/cache/data/xml/TesewanfaXml/rchd.xml";
        if (File.Exists(SendUrl))
        {
            SendUrl = "file://" + SendUrl;
        }
        else
        {
            // With no cached copy, the path tail from "TesewanfaXml/" onward, here
            // "TesewanfaXml/rchd.xml", is appended to the asset path.
            SendUrl = Global.ASSERT_PATH + SendUrl.Substring(SendUrl.LastIndexOf("TesewanfaXml/"));
        }

        StartCoroutine(GetXmlData(SendUrl));
    }

    IEnumerator GetXmlData(string url)
    {
        WWW getData = new WWW(url);
        yield return getData;
        if (getData.error != null)
        {
            Debug.Log("error = " + getData.error);
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the parser from fetching any external resources the XML refers
            // to.
            xmlDoc.XmlResolver = null;
            string strXml = Encoding.UTF8.GetString(getData.bytes, 0, getData.bytes.Length);
            // The BOM plus XML declaration is stripped before parsing the decoded text.
            xmlDoc.LoadXml(strXml.Replace("\ufeff<?xml version=\"1.0\" encoding=\"UTF-8\"?>", string.Empty));

            XmlNodeList nodeList = null;
            try
            {
                // If the "xml" node cannot be selected, the exception is swallowed and the old
                // data and schedule are left unchanged.
                nodeList = Global.SelectNodeFromXmlDocument(xmlDoc, "xml").ChildNodes;
            }
            catch
            {
            }

            if (nodeList != null)
            {
                // All three collections are cleared before refilling, so reloading replaces the
                // old entries instead of adding to them.
                AllRCHDTimes.Clear();
                BossState.Clear();
                CheckBossState.Clear();
                foreach (XmlNode xn in nodeList)
                {
                    if (xn.Name == "item")
                    {
                        XmlNodeList items = xn.ChildNodes;
                        foreach (XmlNode itemNode in items)
                        {
                            if (itemNode.Name == "time_zone")
                            {
                                if (!string.IsNullOrEmpty(itemNode.InnerText))
                                {
                                    string time = itemNode.InnerText;
                                    AllRCHDTimes.Add(time);
                                    if (time.Contains("BOSS"))
                                    {
                                        if (time.Contains("/") && time.Split('/').Length > 1)
                                        {
                                            string Boss = time.Split('/')[0];
                                            if (Boss.Contains("_") && Boss.Split('_').Length > 1)
                                            {
                                                string Bossid = Boss.Split('_')[1];
                                                // Each boss id starts with state "0" and is enabled
                                                // in CheckBossState, which CheckServerTime reads
                                                // before sending its message.
                                                BossState.Add(Bossid, "0");
                                                CheckBossState.Add(Bossid, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Cancelling first ensures that repeated loads leave only one schedule, which runs
                // right away and then every 60 seconds.
                CancelInvoke("CheckServerTime");
                InvokeRepeating("CheckServerTime", 0, 1 * 60);
            }
        }
        // The request is disposed on both the error and success paths.
        getData.Dispose();
    }
}
