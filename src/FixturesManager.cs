using UnityEngine;

/// <summary>
/// Holds the kinds of filter tab the fixtures panel offers.
/// </summary>
public class FixturesManager : MonoBehaviour
{
	public enum FilterType
	{
		TEAM,
		VENUE
	}
}
