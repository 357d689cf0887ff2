// The current level and its counters, shared by the level's scripts.
public class Status
{
	public static int currentlevel;
	public static int levelScore;
	public static int zombieCount;
}
