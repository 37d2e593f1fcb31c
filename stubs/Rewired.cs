// Stand-in for Rewired, the input plug-in: one Player per id, whose actions the host presses.
using System.Collections.Generic;

namespace Rewired
{
	public class Player
	{
		readonly HashSet<string> down = new HashSet<string>();
		readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public bool GetButtonDown(string actionName) { return down.Contains(actionName); }
		public float GetAxisRaw(string actionName) { float v; return axes.TryGetValue(actionName, out v) ? v : 0f; }

		/// <summary>Host: the action reads as down for the next frame.</summary>
		public void PressButton(string actionName) { down.Add(actionName); }
		/// <summary>Host: the axis keeps this value until set again.</summary>
		public void SetAxis(string actionName, float value) { axes[actionName] = value; }
		internal void EndFrame() { down.Clear(); }
	}

	public class PlayerManager
	{
		readonly Dictionary<int, Player> players = new Dictionary<int, Player>();
		public Player GetPlayer(int playerId)
		{
			Player p;
			if (!players.TryGetValue(playerId, out p)) players[playerId] = p = new Player();
			return p;
		}
		internal void EndFrame() { foreach (Player p in players.Values) p.EndFrame(); }
		internal void Reset() { players.Clear(); }
	}

	public static class ReInput
	{
		public static readonly PlayerManager players = new PlayerManager();
	}
}
