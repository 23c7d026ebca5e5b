// Stand-in for Google Play Games (GooglePlayGames): the platform behind the Social stand-in of
// stubs/UnityEngine, which already stands for it, so activating it changes nothing.
namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void Activate() { }

		public void SignOut() { UnityEngine.Social.localUser.authenticated = false; }
	}
}
