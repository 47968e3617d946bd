using UnityEngine;

/// <summary>
/// The brivania sign-in window of the login screen.
/// </summary>
public class aifengloginPanel : MonoBehaviour
{
	public UIMsgReceive _UIMsgReceive;
}
