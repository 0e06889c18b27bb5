/// <summary>
/// Player states during a run, held in PlayerController.currentStateEnum.
/// </summary>
public enum EPlayerState
{
	PS_RUN,
	PS_LAVAPOOL,
	PS_BURN_DEATH,
	PS_WATERPOOL
}
