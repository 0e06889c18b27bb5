/// <summary>
/// Progress through the missions.
/// </summary>
public static class MissionControl
{
	public static int missionLevel = 1;
}
