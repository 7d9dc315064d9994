#if UNITY_ANDROID
using GooglePlayGames.Android;

namespace GooglePlayGames
{
    internal class PlayGamesClientFactory
    { 
        public PlayGamesClientFactory ()
        {

        }

        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
#endif
