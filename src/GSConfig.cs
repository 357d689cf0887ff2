// Play Games ids.
public class GSConfig
{
	public const string LB_1 = "leaderboard_zombie_kills";
}
