/*
 * Keeps one persistent PlayerManager and filters player lists by name. The instance getter finds
 * an existing component or creates a new GameObject holding one and marks it to survive scene
 * loads. Awake keeps the first instance and destroys the game object of any later duplicate, so a
 * reloaded scene's copy is removed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
public class PlayerManager : MonoBehaviour {

    internal string playerSel_SearchInputText;

    //Singleton Class Setters
    private static PlayerManager _instance = null;
    public static PlayerManager instance {
        get {
            if (!_instance) {
                _instance = FindObjectOfType(typeof(PlayerManager)) as PlayerManager;

                if (!_instance) {
                    var container = new GameObject();
                    container.name = "PlayerManager";

                    _instance = container.AddComponent(typeof(PlayerManager)) as PlayerManager;
                    DontDestroyOnLoad(_instance);
                }
            }
            return _instance;
        }
    }

    internal bool _isFirstRun;

    void Awake() {

        if (PlayerManager._instance == null) {
            PlayerManager._instance = this;
            DontDestroyOnLoad(this);
        } else if (this != PlayerManager._instance) {
            GameObject.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Keeps players whose name contains searchValue anywhere, ignoring case, and sorts them by
    /// name; for example "an" matches both "Stan" and "ANDY". A null or empty search returns null,
    /// not the full list or an empty one.
    /// </summary>
    internal List<PlayerEntity> GetFilteredPlayerList(string searchValue, List<PlayerEntity> playersList) {
        if (!string.IsNullOrEmpty(searchValue)) {
            var sortRes = playersList.Where(element => element.PlayerName.IndexOf(searchValue, StringComparison.InvariantCultureIgnoreCase) >= 0).OrderBy(element => element.PlayerName);

            List<PlayerEntity> filteredPlayers = new List<PlayerEntity>();
            foreach (var player in sortRes)
            {
                filteredPlayers.Add(player);
            }

            return filteredPlayers;
        } else {
            return null;
        }
    }
}
