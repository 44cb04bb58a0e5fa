// Stands in for the level-select kit's CommonUtil behind Draw Lines (the kit's code is not in src/).
public static class CommonUtil
{
	public static string IntToString(int value)
	{
		return value.ToString();
	}
}
