// Stand-in for the Play Games sign-in service, which is not rebuilt here: Activate makes it the active
// social platform, and every sign-in is answered as failed, since nobody can sign in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static void Activate () { Social.Active = new PlayGamesPlatform (); }
		public void Authenticate (Action<bool> callback, bool silent) { callback (false); }
	}
}
