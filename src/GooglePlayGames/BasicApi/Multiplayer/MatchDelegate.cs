using System;

namespace GooglePlayGames.BasicApi.Multiplayer {
	/// <summary>
	/// Delegate for turn-based matches.
	/// </summary>
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
