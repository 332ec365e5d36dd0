/*
 * Holds LDTabHandler entries for the top three rankers, set from outside, and has no behaviour.
 */
using UnityEngine;

public class SetLeaderBoardStats : MonoBehaviour {

	public LDTabHandler[] top3RankersldTHndl;
}
