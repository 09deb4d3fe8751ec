// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad "plays" at once and ends Finished (or as a test sets Result).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		static string gameId;

		public static bool isInitialized { get; private set; }
		// how a shown ad ends (a test sets Skipped or Failed)
		public static ShowResult Result = ShowResult.Finished;

		public static void Initialize(string gameId, bool testMode)
		{
			Advertisement.gameId = gameId;
			isInitialized = true;
		}

		public static bool isReady(string zone = null) { return isInitialized && !string.IsNullOrEmpty(gameId); }

		/// <summary>
		/// The callback runs inside Show here; Unity Ads calls it after the ad closes.
		/// </summary>
		public static void Show(string zone, ShowOptions options)
		{
			ShowResult result = isReady(zone) ? Result : ShowResult.Failed;
			if (result == ShowResult.Finished) Debug.Log("Ad shown");
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}

		// EngineHost.Reset: back to not initialized
		internal static void Reset() { gameId = null; isInitialized = false; Result = ShowResult.Finished; }
	}
}
