// Stand-in for the Google Analytics plug-in: the scripts only hold a field of it.
public class GoogleAnalyticsV3 : UnityEngine.MonoBehaviour {
}
