// Stand-in for Unity's UI package (UnityEngine.UI: Button, Text, Toggle): values only, nothing drawn.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		/// <summary>Host: whether Select() made this the selected button.</summary>
		public bool selected;
		public void Select() { selected = true; }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}
}
