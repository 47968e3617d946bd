/// <summary>
/// One asset bundle to load: its url, the callback that receives the bundle's main asset, the
/// caller's argument handed back unchanged, and the kind of job.
/// </summary>
public class AssetInfo
{
	public delegate void loadAssetBundleComplete(UnityEngine.Object prefab, object param);

	public string url;
	public loadAssetBundleComplete callback;
	public object param;
	public TaskType tasktype;

	public AssetInfo(string url, loadAssetBundleComplete cb, object param)
	{
		this.url = url;
		this.callback = cb;
		this.param = param;
	}
}
