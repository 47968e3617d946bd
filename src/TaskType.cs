/// <summary>
/// Kind of an asset load job: a map's assets, dropped when the map is left, or a panel's.
/// </summary>
public enum TaskType
{
	MAP,
	PANEL,
}
