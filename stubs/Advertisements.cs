// Stand-in for Unity Ads' options class (namespace UnityEngine.Advertisements), an ad service: the
// game only derives from it, and no ad is shown.
namespace UnityEngine.Advertisements
{
	public class ShowOptions { }
}
