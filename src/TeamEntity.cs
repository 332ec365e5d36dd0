/*
 * Team record that cannot be reassigned after construction. The constructor stores the id, name,
 * creator id, status and player list, and the properties return them. The list is kept by
 * reference, not copied. Later changes to it, whether by the caller or through TeamPlayers, show
 * up in this team.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class TeamEntity
{
    private string teamId;
    private string teamName;
    private string creatorId;
    private Enums.TEAM_STATUS teamStatus;
    private List<PlayerEntity> teamPlayers;

    public TeamEntity(string teamId, string teamName, string creatorId, Enums.TEAM_STATUS teamStatus, List<PlayerEntity> teamPlayers)
    {
        this.teamId = teamId;
        this.teamName = teamName;
        this.creatorId = creatorId;
        this.teamStatus = teamStatus;
        this.teamPlayers = teamPlayers;
    }

    public string TeamId
    {
        get
        {
            return teamId;
        }
    }

    public string TeamName
    {
        get
        {
            return teamName;
        }
    }

    public string CreatorId
    {
        get
        {
            return creatorId;
        }
    }

    public Enums.TEAM_STATUS TeamStatus
    {
        get
        {
            return teamStatus;
        }
    }

    public List<PlayerEntity> TeamPlayers
    {
        get
        {
            return teamPlayers;
        }
    }
}
