using UnityEngine;

/// <summary>
/// The evolution screen: shown on event 1001; at level 6 while no line is chosen it offers lines 1 to 3, else a
/// plain go-on. Closing it sends 1002 with the chosen line (0 for the go-on).
/// </summary>
public class EvolutionView : MonoBehaviour, IBGEventListener
{
	public GameObject panel;
	public GameObject choice;
	public GameObject goOn;

	private void Start ()
	{
		BGEventHandler.Instance.Subscribe (this, 1001);
	}

	public void OnEvent (BGEvent e)
	{
		EvolutionData evolutionData = (EvolutionData)e.data;
		bool choosing = evolutionData.level == 6 && evolutionData.levelPath == 0;
		panel.SetActive (true);
		choice.SetActive (choosing);
		goOn.SetActive (!choosing);
	}

	/// <summary>Wired to the go-on button with 0 and to the three line buttons with 1 to 3.</summary>
	public void OnChoose (int line)
	{
		panel.SetActive (false);
		BGEventHandler.Instance.TriggerEvent (this, 1002, line);
	}
}
