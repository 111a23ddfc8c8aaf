/// <summary>
/// What BGEventHandler calls for each event whose id a listener subscribed to.
/// </summary>
public interface IBGEventListener
{
	void OnEvent (BGEvent e);
}
