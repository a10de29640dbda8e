// Stand-in for the StartApp ad SDK's Unity plug-in, which no registry serves. There is no ad
// network here: no ad is loaded and none takes the back key.
namespace StartApp {
	public static class StartAppWrapper {
		public static void loadAd(){
		}

		/// <summary>False: no ad was shown, so the caller handles the back key itself.</summary>
		public static bool onBackPressed(string gameObjectName){
			return false;
		}
	}
}
