/*
 * Declares the identity provider enum and the callback that reports membership results. Find,
 * create, link and unlink each deliver a member, its list of identities, the cargo table from the
 * request and an exception together in one call. Profile find and update deliver a profile in the
 * same way, while expiry carries only the member. The attribute binds the interface by string
 * class names to an Android proxy, an iOS proxy and one Unity handler. Each provider value has its
 * own session or id callback contract declared alongside.
 */
using Evsarix.Bridges;
using System.Collections;
using System.Collections.Generic;

namespace Evsarix.Membership{
	/// <summary>
	/// Identity provider.
	/// </summary>
	public enum IdentityProvider{
		/// <summary>
		/// Values are implicit: Facebook is 0, GooglePlus is 1, TinyId is 2 and SinaWeibo is 3.
		/// Inserting a member anywhere but the end renumbers every member after it.
		/// </summary>
		Facebook,
		GooglePlus,
		/// <summary>
		/// Here TinyId is an identity source, and the short-id callback creates and finds such ids.
		/// </summary>
		TinyId,
		SinaWeibo
	}

	/// <summary>
	/// Membership callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.membership.MembershipCallbackProxy",
		IosProxyClass = "EvsarixUnityMembershipCallbackProxy",
		UnityHandlerClass = "Evsarix.Membership.MembershipUnityMessageHandler")]
	public interface IMembershipCallback: IEvsarixCallback{

		/// <summary>
		/// Raised when this API call is completed, with member found from the server.
		/// If identityProvider is specified, the identity of the provider will be
		/// send back when the identity is not conflicting with member owner.
		/// </summary>
		/// <param name="member">Member found. If identityProvider is specified the argument should have identity with owner type of the provider.</param>
		/// <param name="identities">List of identities associated with this member</params>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnMemberFind(Member member,List<Identity> identities, Hashtable cargo,MembershipException exception);

		/// <summary>
		/// Triggered when Member is create and not previously in the device.
		/// </summary>
		/// <param name="member">Member.</param>
		/// <param name="identities">List of identities associated with this member</params>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnMemberCreate(Member member,List<Identity> identities, Hashtable cargo,MembershipException exception);

		/// <summary>
		/// Triggered when Member has expired.
		/// </summary>
		/// <param name="member">Member.</param>
		void OnMemberExpire(Member member);

		/// <summary>
		/// Triggered when Member has link lost to this installation.
		/// </summary>
		/// <param name="member">Member.</param>
		/// <param name="identities">List of identities associated with this member</params>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnMemberLink(Member member,List<Identity> identities, Hashtable cargo,MembershipException exception);

		/// <summary>
		/// Triggered when Member has link lost to this installation.
		/// </summary>
		/// <param name="member">Member.</param>
		/// <param name="identities">List of identities associated with this member</params>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnMemberUnlink(Member member,List<Identity> identities, Hashtable cargo,MembershipException exception);
		
		/// <summary>
		/// Member profile object is created.
		/// </summary>
		/// <param name="profile">Member profile.</param>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnProfileFind(Profile profile, Hashtable cargo,MembershipException exception);
		
		/// <summary>
		/// Triggered when API query for member profile update by identity provider is completed.
		/// </summary>
		/// <param name="profile">Member profile.</param>
		/// <param name="cargo">Cargo points back to cargo passed in api call.</param>
		/// <param name="exception">Membership exception.</param>
		void OnProfileUpdate(Profile profile, Hashtable cargo,MembershipException exception);
		
	}
}
