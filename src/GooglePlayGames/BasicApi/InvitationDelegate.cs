/*
 * Delegate that receives an online-play invitation and an auto-accept flag.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
