/*
 * Holds public references to the player UI and dashboard UI controllers and has no behaviour of
 * its own.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public PlayerUIController playerUIController;
	public DashboardUIController dashBoardUIController;
}
