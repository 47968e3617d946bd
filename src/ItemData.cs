/// <summary>
/// What a new-function notice shows: the function's name (which also picks its icon) and its
/// caption.
/// </summary>
public struct ItemData
{
	public string iconName;
	public string label;
}
