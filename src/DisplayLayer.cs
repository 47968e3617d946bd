using System.Collections.Generic;

/// <summary>A layer of the map: its objects by their server id.</summary>
public class DisplayLayer
{
	private readonly Dictionary<uint, DisplayPixesObject> mObjects = new Dictionary<uint, DisplayPixesObject>();

	public void add_object(DisplayPixesObject obj)
	{
		mObjects[obj.mParam] = obj;
	}

	public void remove_object(uint id)
	{
		mObjects.Remove(id);
	}

	/// <summary>The object with that id, or null.</summary>
	public DisplayPixesObject find_object(uint id)
	{
		DisplayPixesObject obj;
		if (mObjects.TryGetValue(id, out obj) && obj != null)
		{
			return obj;
		}
		return null;
	}

	/// <summary>All objects of the layer.</summary>
	public List<DisplayPixesObject> Objects()
	{
		return new List<DisplayPixesObject>(mObjects.Values);
	}

	public void Clear()
	{
		mObjects.Clear();
	}
}
