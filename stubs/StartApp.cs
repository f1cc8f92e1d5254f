// Stand-in for the StartApp ad SDK: no ads are fetched or shown. It keeps the one ad that was
// loaded; showing it uses it up, and a shown rewarded video plays to its end, so the video
// listener hears onVideoCompleted. There is never an exit ad.
namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode { AUTOMATIC, FULLPAGE, OFFERWALL, REWARDED_VIDEO }

		public interface VideoListener
		{
			void onVideoCompleted();
		}

		static AdMode? loaded;
		static VideoListener listener;

		/// <summary>Starts the SDK afresh, with no ad loaded.</summary>
		public static void init() { loaded = null; }
		public static void loadAd() { loadAd(AdMode.AUTOMATIC); }
		public static void loadAd(AdMode mode) { loaded = mode; }
		public static void setVideoListener(VideoListener videoListener) { listener = videoListener; }

		public static bool showAd()
		{
			if (loaded == null)
				return false;
			AdMode shown = loaded.Value;
			loaded = null;
			UnityEngine.Debug.Log("Ad shown: " + shown);
			if (shown == AdMode.REWARDED_VIDEO && listener != null)
				listener.onVideoCompleted();
			return true;
		}

		/// <summary>True when an exit ad shows; this stand-in has none.</summary>
		public static bool onBackPressed(string gameObjectName) { return false; }
	}
}
