/*
 * Holds one AnalyticsService, reachable through the static field set on Awake.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class GameAnalyticsScript : MonoBehaviour {

	public static GameAnalyticsScript FlurryAgent;
	public AnalyticsService service = new AnalyticsService();

	void Awake()
	{
		FlurryAgent = this;
	}
}
