/// <summary>
/// An event of the game: its id, the data it carries and who sent it.
/// </summary>
public class BGEvent
{
	public int id;
	public object data;
	public object sender;
}
