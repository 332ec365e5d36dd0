/*
 * Holds the app's shared in-memory data (player, game, team, score, news, points, leaderboard and
 * trivia lists, plus the current team and trivia status) on one singleton component that survives
 * scene loads. Callers reach it through instance, which finds an existing component or creates a
 * new GameObject for it, while Awake destroys any later duplicate. Lists are filled through
 * AddItem methods, several of which drop an entry whose id is already present and only log. Some
 * lists also have Clear methods. The getters hand out the live lists, so callers that modify them
 * change the stored data directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Null until assigned through UserCurTriviaStatus, so readers must allow for that.
    /// </summary>
    private TrivaRankingEntity userCurTriviaStatus;
    /// <summary>
    /// Public, so the field and the AvailablePlayers property expose the same list object.
    /// </summary>
    public List<PlayerEntity> availablePlayers = new List<PlayerEntity>();
    public List<PlayerEntity> rajkotPlayers = new List<PlayerEntity>();
    List<GameEntity> gameList = new List<GameEntity>();

    public List<TeamEntity> teamList = new List<TeamEntity>();

    public List<MiniScoreEntity> miniScore = new List<MiniScoreEntity>();


    /// <summary>
    /// Starts as a team with empty strings, SAVED status and no players, so reading CurTeam before
    /// any assignment returns an empty team rather than null.
    /// </summary>
    private TeamEntity curTeam = new TeamEntity(string.Empty, string.Empty, string.Empty, Enums.TEAM_STATUS.SAVED, new List<PlayerEntity>());

    public List<MatchEntity> socreCardList = new List<MatchEntity>();



    List<ViewNewsEntity> viewNewsList = new List<ViewNewsEntity>();
    List<PointsTallyEntity> pointTallyList = new List<PointsTallyEntity>();

    List<LeaderboardEntity> leaderboardUsrList = new List<LeaderboardEntity>();
    List<LeaderboardEntity> leaderboardUsrRankingList = new List<LeaderboardEntity>();
    List<TrivaRankingEntity> trivaRankingList = new List<TrivaRankingEntity>();

    static DataManager _instance = null;
    public static DataManager instance
    {
        get
        {
            // Unity's overloaded bool test also treats a destroyed component as missing, so a
            // destroyed instance is looked up or recreated.
            if (!_instance)
            {
                // Prefers a DataManager already present in the loaded scenes before creating a new
                // one.
                _instance = FindObjectOfType(typeof(DataManager)) as DataManager;

                if (!_instance)
                {
                    GameObject containerObj = new GameObject();
                    containerObj.name = "DataManager";

                    _instance = containerObj.AddComponent(typeof(DataManager)) as DataManager;

                    // Called on the component, this keeps its new root GameObject alive across
                    // scene loads.
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    void Awake()
    {
        // If the instance getter ran first and found this very component, _instance already equals
        // this, and the this != _instance test keeps it from destroying itself.
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance) Destroy(this.gameObject);
        }
    }

    #region Available Players..

    // Player list
    public List<PlayerEntity> AvailablePlayers
    {
        get
        {
            return availablePlayers;
        }
    }

    /// <summary>
    /// Scans the whole list comparing PlayerId. On a match the new entry is dropped and only
    /// logged, so the first stored copy is kept, not replaced. Example: with ids 5 and 7 stored,
    /// adding another 7 leaves the count at 2.
    /// </summary>
    public void AddItemIntoPlayerList(PlayerEntity PlayerInfo)
    {
        bool PlayerIdFound = false;
        for (int i = 0; i < availablePlayers.Count; i++)
        {
            if (availablePlayers[i].PlayerId == PlayerInfo.PlayerId)
            {
                PlayerIdFound = true;
            }
        }
        if (!PlayerIdFound)
        {
            availablePlayers.Add(PlayerInfo);
        }
        else
        {
            Debug.Log("This player already add in your list.");
        }
    }
    #endregion

    #region Rajkot Players 

    // Player list
    public List<PlayerEntity> RajkotPlayers
    {
        get
        {
            return rajkotPlayers;
        }
    }

    /// <summary>
    /// Same rule as AddItemIntoPlayerList but on a separate list, so one player can be in both
    /// lists.
    /// </summary>
    public void AddItemInRajkotPlayersList(PlayerEntity PlayerInfo)
    {
        bool PlayerIdFound = false;
        for (int i = 0; i < rajkotPlayers.Count; i++)
        {
            if (rajkotPlayers[i].PlayerId == PlayerInfo.PlayerId)
            {
                PlayerIdFound = true;
            }
        }
        if (!PlayerIdFound)
        {
            rajkotPlayers.Add(PlayerInfo);
        }
        else
        {
            Debug.Log("This player already add in your RajkotPlayers list.");
        }
    }

    public void ClearRajkotPlayersList()
    {
        Debug.Log("ClearRajkotPlayersList");
        rajkotPlayers.Clear();
    }
    #endregion
    #region GameList..

    // Game list
    internal List<GameEntity> GameList
    {
        get
        {
            return gameList;
        }
    }

    /// <summary>
    /// Deduplicates on Id. A repeat is reported with Debug.LogError and leaves the list unchanged.
    /// </summary>
    public void AddItemIntoGameList(GameEntity gameInfoObj)
    {
        bool isFoundGame = false;
        for (int i = 0; i < gameList.Count; i++)
        {
            if (gameList[i].Id == gameInfoObj.Id)
            {
                isFoundGame = true;
            }
        }
        if (!isFoundGame)
        {
            gameList.Add(gameInfoObj);
        }
        else
        {
            Debug.LogError("This gameInfoObj already add in your list.");
        }
    }

    /// <summary>
    /// After clearing, the same Ids can be added again, since the duplicate check only sees current
    /// entries.
    /// </summary>
    public void ClearGameList()
    {
        Debug.Log("ClearGameList");
        gameList.Clear();
    }
    #endregion
    #region Team List

    // Team list
    public List<TeamEntity> TeamList
    {
        get
        {
            return teamList;
        }
    }

    /// <summary>
    /// Deduplicates on TeamId, keeping the first team stored with a given id and logging an error
    /// for a repeat.
    /// </summary>
    public void AddItemInTeamList(TeamEntity teamInfo)
    {
        bool teamIdFound = false;
        for (int i = 0; i < teamList.Count; i++)
        {
            if (teamList[i].TeamId == teamInfo.TeamId)
            {
                teamIdFound = true;
            }
        }
        if (!teamIdFound)
        {
            teamList.Add(teamInfo);
        }
        else
        {
            Debug.LogError("This player already add in your Team list.");
        }
    }
    #endregion
    #region MiniScore List

    public List<MiniScoreEntity> MiniScore
    {
        get
        {
            return miniScore;
        }
    }

    /// <summary>
    /// No duplicate check, so adding the same entry twice stores it twice.
    /// </summary>
    public void AddItemInMiniScoreList(MiniScoreEntity miniScoreInfo)
    {

        miniScore.Add(miniScoreInfo);
    }

    #endregion
    #region CurTeam..


    /// <summary>
    /// The setter accepts any value, including null, which replaces the initial empty team.
    /// </summary>
    public TeamEntity CurTeam
    {
        get
        {
            return curTeam;
        }
        set
        {
            curTeam = value;
        }
    }
    #endregion
    #region Score list

    public List<MatchEntity> SocreCardList
    {
        get
        {
            return socreCardList;
        }
    }



    public void ClearSocreCardList()
    {
        Debug.Log("ClearSocreCardList");
        socreCardList.Clear();
    }


    /// <summary>
    /// Appends without checking for duplicates, so reloading match data without calling
    /// ClearSocreCardList first stacks up repeated entries.
    /// </summary>
    public void AddItemInSocreCardList(MatchEntity match)
    {
        socreCardList.Add(match);
    }

    #endregion

    #region ViewNewsList..
    internal List<ViewNewsEntity> ViewNewsList
    {
        get
        {
            return viewNewsList;
        }
    }
    public void ClearViewNewsList()
    {
        Debug.Log("ClearViewNewsList");
        viewNewsList.Clear();
    }

    /// <summary>
    /// Appends unconditionally, like AddItemInSocreCardList. Pair it with ClearViewNewsList when
    /// refreshing.
    /// </summary>
    public void AddItemIntoViewNewsList(ViewNewsEntity viewNewsObj)
    {
        viewNewsList.Add(viewNewsObj);
    }
    #endregion


    #region PointTallyList

    internal List<PointsTallyEntity> PointTallyList
    {
        get
        {
            return pointTallyList;
        }
    }
    public void ClearPointTallyList()
    {
        Debug.Log("ClearViewNewsList");
        pointTallyList.Clear();
    }

    /// <summary>
    /// Appends unconditionally. ClearPointTallyList is the only method here that removes entries.
    /// </summary>
    public void AddItemIntoPointTallyList(PointsTallyEntity pointsTallyObj)
    {
        pointTallyList.Add(pointsTallyObj);
    }
    #endregion


    #region LeadBordUsrList 

    internal List<LeaderboardEntity> LeaderboardUsrList
    {
        get
        {
            return leaderboardUsrList;
        }
    }
    /// <summary>
    /// Deduplicates on UserId, so each user appears once in this list. Repeats are logged as errors
    /// and dropped.
    /// </summary>
    public void AddItemIntoLeaderboardUsrList(LeaderboardEntity leaderboardInfoObj)
    {
        bool isFoundUsr = false;
        for (int i = 0; i < leaderboardUsrList.Count; i++)
        {
            if (leaderboardUsrList[i].UserId == leaderboardInfoObj.UserId)
            {
                isFoundUsr = true;
            }
        }
        if (!isFoundUsr)
        {
            leaderboardUsrList.Add(leaderboardInfoObj);
        }
        else
        {
            Debug.LogError("This leaderboardInfoObj already add in your list.");
        }
    }
    public void ClearLeaderboardUsrList()
    {
        Debug.Log("ClearLeaderboardUsrList");
        leaderboardUsrList.Clear();
    }

    internal List<LeaderboardEntity> LeaderboardUsrRankingList
    {
        get
        {
            return leaderboardUsrRankingList;
        }
    }
    /// <summary>
    /// Same UserId rule as AddItemIntoLeaderboardUsrList but on its own list, so a user can appear
    /// once in each.
    /// </summary>
    public void AddItemIntoLeaderboardUsrRankingList(LeaderboardEntity leaderboardInfoObj)
    {
        bool isFoundUsr = false;
        for (int i = 0; i < leaderboardUsrRankingList.Count; i++)
        {
            if (leaderboardUsrRankingList[i].UserId == leaderboardInfoObj.UserId)
            {
                isFoundUsr = true;
            }
        }
        if (!isFoundUsr)
        {
            leaderboardUsrRankingList.Add(leaderboardInfoObj);
        }
        else
        {
            Debug.LogError("This leaderboardInfoObj already add in your list.");
        }
    }
    public void ClearLeaderboardUsrRankingList()
    {
        Debug.Log("ClearLeaderboardUsrRankingList");
        leaderboardUsrRankingList.Clear();
    }
    #endregion
    #region triviaRanking List

    internal List<TrivaRankingEntity> TrivaRankingList
    {
        get
        {
            return trivaRankingList;
        }
    }

    public void ClearTrivaRankingList()
    {
        Debug.Log("ClearTrivaRankingList");
        trivaRankingList.Clear();
    }

    /// <summary>
    /// Keeps one entry per UserId. A later entry for the same user does not update the stored one.
    /// </summary>
    public void AddItemIntoTrivaRankingList(TrivaRankingEntity trivaRankingEntyObj)
    {
        bool isFoundUsr = false;
        for (int i = 0; i < trivaRankingList.Count; i++)
        {
            if (trivaRankingList[i].UserId == trivaRankingEntyObj.UserId)
            {
                isFoundUsr = true;
            }
        }
        if (!isFoundUsr)
        {
            trivaRankingList.Add(trivaRankingEntyObj);
        }
        else
        {
            Debug.LogError("This trivaRankingEntyObj already add in your list.");
        }
    }

    /// <summary>
    /// Separate from the ranking list, so setting it does not add to or change TrivaRankingList.
    /// </summary>
    public TrivaRankingEntity UserCurTriviaStatus
    {
        get
        {
            return userCurTriviaStatus;
        }
        set
        {
            userCurTriviaStatus = value;
        }
    }
    #endregion

}
