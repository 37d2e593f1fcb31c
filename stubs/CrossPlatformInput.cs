// Stand-in for Unity Standard Assets' CrossPlatformInputManager: the touch UI's virtual buttons.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly HashSet<string> down = new HashSet<string>();
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		/// <summary>The touch UI's press: down for the next frame.</summary>
		public static void SetButtonDown(string name) { down.Add(name); }
		internal static void EndFrame() { down.Clear(); }
	}
}
