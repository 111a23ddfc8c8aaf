// Stand-in for the Unity engine's UI: a Text and an Image that is a filled bar.
namespace UnityEngine.UI;

public class Text : Component
{
	public string text = "";
}

public class Image : Component
{
	public float fillAmount = 1;
}
