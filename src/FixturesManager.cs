using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out the fixtures panel's filters: one tab per team and per venue of the fixtures fetched.
/// </summary>
public class FixturesManager : MonoBehaviour
{
	public enum FilterType
	{
		TEAM,
		VENUE
	}

	public FilterTabContainer filterTabContainer;
	public FilterTab filterTabPrefab;

	List<string> filterNames = new List<string>();

	/// <summary>
	/// The match's teams and venue that have no tab yet each get one below the last.
	/// </summary>
	internal void AddFilters(MatchEntity match)
	{
		foreach (ScoreTeamEntity team in match.ScoreTeamList)
			AddFilter(FilterType.TEAM, team.short_name);
		AddFilter(FilterType.VENUE, match.venue.name);
	}

	void AddFilter(FilterType filterType, string name)
	{
		if (filterNames.Contains(name))
			return;
		filterNames.Add(name);
		GameObject tab = Instantiate(filterTabPrefab.gameObject);
		tab.SetActive(true);
		tab.transform.SetParent(filterTabContainer.transform, false);
		tab.GetComponent<FilterTab>().Init(filterType, name);
		filterTabContainer.AddFilter(tab);
	}
}
