namespace InterSource
{
	/// <summary>
	/// One message between the client and the UI: its type (a UIMsgType value for uiToui, an
	/// InterSourceList.uitouimsgtype value on the network queue), an optional payload and an
	/// optional direction that each type reads in its own way (origin of a panel, name or id
	/// lookup, skill slot...).
	/// </summary>
	public class Msgparam
	{
		public int msgType;
		public object param;
		public int msgDirection;
	}
}
