/// <summary>
/// Kind of a displayed object.
/// </summary>
public enum ObjectType
{
	OBJECT_USER = 1,
}
