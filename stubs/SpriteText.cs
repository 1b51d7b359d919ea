// Stand-in for the outside text component that the controls menu's keys use: it holds its text.
public class SpriteText : UnityEngine.MonoBehaviour
{
	public string Text = "";
}
