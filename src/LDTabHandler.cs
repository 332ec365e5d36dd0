/*
 * Fills one leaderboard row with rank, name and percentage. The row background is shown either for
 * the user's own row or on every even index, which stripes the list.
 */
using UnityEngine;
using JsonFx.Json;

public class LDTabHandler : MonoBehaviour 
{
	public UnityEngine.UI.Text userRank;
	public UnityEngine.UI.Text userName;
	public UnityEngine.UI.Text userPercentage;

	public GameObject tabBg;

	internal void SetValues(string rank ,string name, string per, bool _isSelf)
	{
		userRank.text 		= rank;
		userName.text 		= name;
		userPercentage.text 		= per.ToString();

		SetTabBg (_isSelf);
	}

	internal void SetValues(string rank ,string name, string per, int index)
	{
		userRank.text 		= rank;
		userName.text 		= name;
		userPercentage.text 		= per.ToString();

		SetTabBg (index);
	}

	/// <summary>
	/// Leaves the rank text and the background as they are.
	/// </summary>
	internal void SetValues(string name, string per)
	{
		userName.text 		= name;
		userPercentage.text = per.ToString();
	}


	internal void SetTabBg(int index)
	{
		// Indexes 0, 2 and 4 show the background; 1 and 3 hide it. A negative odd index gives a
		// remainder of -1, which also hides it.
		if (index % 2 == 0) 
		{	tabBg.SetActive (true);}
		else 
		{tabBg.SetActive (false);}
	}

	internal void SetTabBg(bool _isSelf)
	{
		if (_isSelf) 
		{	tabBg.SetActive (true);}
		else 
		{tabBg.SetActive (false);}
	}
}
