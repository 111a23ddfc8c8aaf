/// <summary>
/// What event 1001 carries: the level reached and the chosen line, 0 while none is chosen.
/// </summary>
public class EvolutionData
{
	public int level;
	public int levelPath;
}
