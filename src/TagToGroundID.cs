/// <summary>
/// The surface id of a tag, as the surface sounds number them.
/// </summary>
public static class TagToGroundID
{
	public static int GetGroundID(string tag)
	{
		switch (tag)
		{
		case "Ground":
			return 0;
		case "Stone":
			return 1;
		case "Wood":
			return 2;
		case "Metal":
			return 3;
		case "Meat":
			return 4;
		case "Water":
			return 5;
		case "Asphalt":
			return 6;
		default:
			return -1;
		}
	}
}
