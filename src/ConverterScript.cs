/*
 * Turns decoded JSON, held as non-generic dictionaries and lists, into player, match, score and
 * statistics objects, and formats text and times for display. The Dict* helpers underpin the
 * parsers: they log and return null or an empty string instead of throwing, so lookups can be
 * chained through missing sections. The Parse* methods nest like the JSON, with ParseMatchData
 * calling the venue, team, miniscore and scorecard parsers. Each wraps its work in a try that logs
 * and returns whatever was filled so far. Player parsing and the time conversions catch nothing.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System.Collections.Generic;

public class ConverterScript{

	public ConverterScript ()
	{
	}

	/// <summary>
	/// Joins the player ids with commas and no trailing comma, e.g. ids 11, 12, 13 give "11,12,13";
	/// an empty list gives an empty string.
	/// </summary>
	public static string GetPlayerIds(List<PlayerEntity> pList)
	{
		string ids = string.Empty;
		for(int i = 0; i < pList.Count; i++)
		{			
			ids += pList[i].PlayerId;
			if(i < pList.Count -1)
			{
				ids += ",";
			}
		}
		return ids;
	}
	
	

	/**
	 Parse player object from IDictionary
	**/
	public static PlayerEntity GetPlayerObjFromIDictionary(IDictionary node, bool isLoadImg)
	{
		// Unlike the Dict helpers, lookups here are unguarded. A missing or null key makes
		// ToString throw, and a non-integer origin, role or age makes int.Parse throw; both reach
		// the caller.
		IDictionary battingStatsObj = (IDictionary) node ["batting_stats"];
		IDictionary bowlingStatsObj = (IDictionary) node ["bowling_stats"];
		
		string bowlingStats = "0.0";
		string battingStats = "0.0";
		
		// Takes the first of the ipl, t20 and odi figures that is neither "0.0" nor empty, else
		// keeps "0.0"; e.g. ipl "0.0" and t20 "24.5" give "24.5", and odi is never read. Bowling
		// uses the same order below.
		if(battingStatsObj["ipl"].ToString() != "0.0" && battingStatsObj["ipl"].ToString() != string.Empty)
		{
			battingStats = battingStatsObj["ipl"].ToString();
		}else if(battingStatsObj["t20"].ToString() != "0.0" && battingStatsObj["t20"].ToString() != string.Empty)
		{
			battingStats = battingStatsObj["t20"].ToString();
		}else if(battingStatsObj["odi"].ToString() != "0.0" && battingStatsObj["odi"].ToString() != string.Empty)
		{
			battingStats = battingStatsObj["odi"].ToString();
		}
		
		if(bowlingStatsObj["ipl"].ToString() != "0.0" && bowlingStatsObj["ipl"].ToString() != string.Empty)
		{
			bowlingStats = bowlingStatsObj["ipl"].ToString();
		}else if(bowlingStatsObj["t20"].ToString() != "0.0" && bowlingStatsObj["t20"].ToString() != string.Empty)
		{
			bowlingStats = bowlingStatsObj["t20"].ToString();
		}else if(bowlingStatsObj["odi"].ToString() != "0.0" && bowlingStatsObj["odi"].ToString() != string.Empty)
		{
			bowlingStats = bowlingStatsObj["odi"].ToString();
		}
	

		Enums.ORIGIN_TYPE originType = (Enums.ORIGIN_TYPE) int.Parse(node ["origin_type"].ToString());
		int role_type = int.Parse(node ["role_type"].ToString());
		int age = int.Parse (node ["age"].ToString ());
		string nationality = node ["nationality"].ToString ();
		// An Indian player aged 22 or younger is reclassified as BCCI_UNDER_22, whatever
		// origin_type the server sent.
		if(nationality == "India" && age <= 22)
		{
			originType = Enums.ORIGIN_TYPE.BCCI_UNDER_22;
		}
		PlayerEntity pl_entity = new PlayerEntity(node["player_id"].ToString(), node["player_name"].ToString(), node["player_role"].ToString(), 
		                                          node["nationality"].ToString(), 
		                                          node["age"].ToString(), battingStats, 
		                                          bowlingStats, originType, 
		                                          (Enums.ROLE_TYPE)role_type, 
		                                          node["player_image"].ToString(), isLoadImg);
	                                          
		// The cover image goes through DictToStrValue, so a missing key leaves it empty rather
		// than failing the whole player.
		pl_entity.new_cover_image 	= ConverterScript.DictToStrValue (node, "new_cover_image");		                               
		return pl_entity;
	}

	/// <summary>
	/// Word lengths are summed without the spaces. A word that pushes the sum past the current
	/// limit is followed by a newline and raises the limit by another step. E.g. "aa bbb cc dd"
	/// with limit 4: sums 2, 5 (break after bbb, limit 8), 7, 9 (break after dd, limit 12) give "aa
	/// bbb\ncc dd\n". Every word gets a trailing space or newline.
	/// </summary>
	public static string PutNewLineAfterSpace(string text, int limit)
	{
		string result = string.Empty;		
		int len = 0, currLimit = limit;
		string[] words = text.Split(' ');
		for(int i=0; i < words.Length; i++)
		{
			len += words[i].Length;
			if(len > currLimit)
			{
				currLimit += limit;
				result += words[i] + "\n";
			}else{
				result += words[i]+" ";
			}
		}

		if(result == string.Empty)
		{
			result = text;
		}
		
		return result ;
	}

	/// <summary>
	/// Counts like PutNewLineAfterSpace but stops at the first word that crosses the limit, keeping
	/// that word and appending "..". E.g. "one two three four" with limit 6: sums 3, 6, 11 give
	/// "one two three..". If no word crosses, the text comes back with a trailing space.
	/// </summary>
	public static string TruncateAfterSpace(string text, int limit)
	{
		string result = string.Empty;		
		int len = 0, currLimit = limit;
		string[] words = text.Split(' ');
		for(int i=0; i < words.Length; i++)
		{
			len += words[i].Length;
			if(len > currLimit)
			{
				currLimit += limit;
				result += words[i] + "..";
				break;
			}else{
				result += words[i]+" ";
			}
		}
		if(result == string.Empty)
		{
			result = text;
		}
		
		return result ;
	}

	/// <summary>
	/// Returns the nested dictionary under key, or null after logging when the key is missing or
	/// null. A null _dict or a value that is not a dictionary throws inside the try and is also
	/// logged and turned into null.
	/// </summary>
	public static IDictionary DictToDict(IDictionary _dict, string key)
	{
		IDictionary _result = null;
		try{
			if(_dict.Contains(key) && _dict[key] != null){
				_result = (IDictionary) _dict [key];
			}else{
				Debug.LogError( "Null or empty on key:" + key);
			}
		}catch(System.Exception ex){
			Debug.LogError( "Invalid key:" + key);
		}
		return _result;
	}

	/// <summary>
	/// Same contract as DictToDict but for a list value, so callers only need a null check before
	/// looping.
	/// </summary>
	public static IList DictToDictList(IDictionary _dict, string key)
	{
		IList _result = null;
		try{
			if(_dict.Contains(key) && _dict[key] != null){
				_result = (IList) _dict [key];
			}else{
				Debug.LogError( "Null or empty on key:" + key);
			}
		}catch(System.Exception ex){
			Debug.LogError( "Null or empty on DictToDictList:key:" + key);
		}
		return _result;
	}

	/// <summary>
	/// Returns an empty string, never null, when the key is missing, its value is null or _dict
	/// itself is null. This lets calls such as DictToStrValue(DictToDict(bat, "maxFours"), ...) run
	/// on absent sections.
	/// </summary>
	public static string DictToStrValue(IDictionary _dict, string key)
	{
		string _result = string.Empty;
		try{
			if(_dict.Contains(key) && _dict[key] != null){
				_result = _dict [key].ToString ();
			}else{
				Debug.LogError( "Null or empty on key:" + key);
			}
		}catch(System.Exception ex){
			Debug.LogError( "Invalid key:" + key);
		}
		return _result;
	}
	
	/// <summary>
	/// Casts the dictionary object itself to IList; this succeeds only if the same object
	/// implements both, otherwise null is returned.
	/// </summary>
	public static IList DictToDictList(IDictionary _dict){
		IList _result = null;
		try{
			_result = (IList) _dict;
		}catch(System.Exception ex){
			Debug.LogError( "Null or empty on DictToDictList:");
		}
		return _result;
	}
	
	/// <summary>
	/// An index outside the list, a null list or an element that is not a dictionary all yield
	/// null, with the stack trace logged.
	/// </summary>
	public static IDictionary DictListToDict(IList _dictList, int index){
		IDictionary _dict = null;
		try{
			_dict = (IDictionary) _dictList [index];
		}catch(System.Exception ex){
			Debug.LogError( "Error DictListToDict:");
			Debug.LogError( ex.StackTrace );
		}
		return _dict;
	}

	/// <summary>
	/// Null when decoding throws or the decoded root is not a list.
	/// </summary>
	public static IList JsonStrToDictList(string jsonStr){
		IList _result = null;
		try{
			_result = (IList) MiniJSON.JsonDecode (jsonStr);
		}catch(System.Exception ex){
			Debug.LogError( "Null or empty on JsonStrToDictList:");
		}
		return _result;
	}

	/// <summary>
	/// As JsonStrToDictList, but for a root JSON object.
	/// </summary>
	public static IDictionary JsonStrToDict(string jsonStr){
		IDictionary _result = null;
		try{
			_result = (IDictionary) MiniJSON.JsonDecode (jsonStr);
		}catch(System.Exception ex){
			Debug.LogError( "Null or empty on JsonStrToDict:");
		}
		return _result;
	}

	/// <summary>
	/// Expects at least three colon-separated integers, extra parts ignored; e.g. "01:02:03" gives
	/// 3600 + 120 + 3 = 3723. Fewer parts or non-numeric parts throw uncaught. The sum is computed
	/// in int before widening to long.
	/// </summary>
	public static long StringToSeconds(string timeStamp)
	{
		string[] parts = timeStamp.Split(':');
		return int.Parse(parts[0])*3600 + int.Parse(parts[1])*60 + int.Parse(parts[2]);
	}

	/// <summary>
	/// Hours are not wrapped at 24: 3723 gives "01:02:03" and 90000 gives "25:00:00".
	/// </summary>
	public static string TimeFormateHHMMSS(long totalSec)
	{
		string timeString = "00:00:00";
		long hh = totalSec/3600 ;  
		long mm = (totalSec/60) %60; 
		long ss = totalSec%60;
		timeString = string.Format("{0:00}:{1:00}:{2:00}", hh, mm, ss);           
		return timeString;
	}
		
	/// <summary>
	/// Same hour count as TimeFormateHHMMSS, padded to two digits; 90000 gives "25".
	/// </summary>
	public static string TimeFormateHH(long totalSec)
	{
		string timeString = "00";
		long hh = totalSec/3600 ;  
		 
		timeString = string.Format("{0:00}", hh);	        
		return timeString;
	}

	/// <summary>
	/// Only the minutes within the hour: 3723 gives "02".
	/// </summary>
	public static string TimeFormateMM(long totalSec)
	{
		string timeString = "00";
		 
		long mm = (totalSec/60) %60; 
		 
		timeString = string.Format("{0:00}", mm);	        
		return timeString;
	}

	/// <summary>
	/// Only the seconds within the minute: 3723 gives "03".
	/// </summary>
	public static string TimeFormateSS(long totalSec)
	{
		string timeString = "00";
		  
		long ss = totalSec%60;
		timeString = string.Format("{0:00}", ss);         
		return timeString;
	}


	/// <summary>
	/// Scalar fields are read through DictToStrValue, so absent fields become empty strings. The
	/// venue and miniscore parsers get null when their section is missing and then return objects
	/// with empty fields.
	/// </summary>
	public static MatchEntity ParseMatchData(IDictionary dict)
	{
		MatchEntity mEntity = new MatchEntity();
		try{
			mEntity.match_id 	= DictToStrValue (dict, "match_id");

			mEntity.series_id 	= DictToStrValue (dict, "series_id");

			mEntity.series_name		= DictToStrValue (dict, "series_name");

			mEntity.match_desc	= DictToStrValue (dict, "match_desc");

			mEntity.type		= DictToStrValue (dict, "type");

			mEntity.start_timestamp	= DictToStrValue (dict, "start_timestamp");

			mEntity.day_night	= DictToStrValue (dict, "day_night");

			mEntity.state		= DictToStrValue (dict, "state");

			mEntity.status		= DictToStrValue (dict, "status");

			mEntity.tossstatus		= DictToStrValue (dict, "tossstatus");

			mEntity.toss_winner_id	= DictToStrValue (dict, "toss_winner_id");

			mEntity.winning_team_id	= DictToStrValue (dict, "winning_team_id");

			mEntity.venue			= ParseVenue(DictToDict(dict, "venue"));

			// The list is created before the loop, so it is empty, not null, when teams is
			// missing. Null entries are logged and skipped, so its count can be smaller than the
			// JSON array.
			mEntity.ScoreTeamList	= new List<ScoreTeamEntity>();
			IList teamList = DictToDictList(dict,"teams");
			if( teamList != null)
			{
				for(int i=0; i < teamList.Count ; i++)
				{
					IDictionary team = DictListToDict(teamList,i);
					if(team == null)
					{    
						Debug.LogError("teams is null:"+ i);
					}else{
						mEntity.ScoreTeamList.Add(ParseScoreTeam(team));
					}
				}
			}else
					Debug.LogError("teams is null");

			mEntity.miniScore 		= ParseMiniScore(DictToDict(dict, "miniscore"));

			IList scorecardList 	= DictToDictList(dict,"scorecard");
			mEntity.ScorecardList		= new List<ScorecardEntity>();
			if(scorecardList != null)
			{
				for(int i=0; i < scorecardList.Count ; i++)
				{
					IDictionary scorecard = DictListToDict(scorecardList,i);
					if(scorecard == null)
					{
						Debug.LogError("scorecard is null:"+ i);
					}else{
						mEntity.ScorecardList.Add(ParseScorecard(scorecard));
					}
				}
			}else
				Debug.LogError("scorecardList is null");
		}catch(System.Exception ex){
			// Reached only by failures outside the guarded helpers; the partly filled entity is
			// still returned.
			Debug.LogError( "ParseMatchData parsing error." );
		}

		return mEntity;
	}

	public static VenueEntity ParseVenue(IDictionary dict)
	{
		VenueEntity vEntity = new VenueEntity ();
		try{
			vEntity.name 				= DictToStrValue (dict, "name");
			
			vEntity.location 			= DictToStrValue (dict, "location");
			
			vEntity.timezone 				= DictToStrValue (dict, "timezone");

		}catch(System.Exception ex){
			Debug.LogError( "ParseVenue parsing error." );
		}
		return vEntity;
	}

	public static ScoreTeamEntity ParseScoreTeam(IDictionary dict)
	{
		ScoreTeamEntity stEntity = new ScoreTeamEntity ();
		try{
			stEntity.id 					= DictToStrValue (dict, "id");
			
			stEntity.name 					= DictToStrValue (dict, "name");
			
			stEntity.short_name 			= DictToStrValue (dict, "short_name");
		}catch(System.Exception ex){
			Debug.LogError( "ParseScoreTeam parsing error." );
		}
		return stEntity;
	}

	public static MiniScore ParseMiniScore(IDictionary dict)
	{
		MiniScore msEntity = new MiniScore ();
		try{
			msEntity.batting = ParseBatting(DictToDict(dict, "batting"));
			
			msEntity.bowling = ParseBowling(DictToDict(dict, "bowling"));
		}catch(System.Exception ex){
			Debug.LogError( "ParseMiniScore parsing error." );
		}
		return msEntity;
	}

	public static Batting ParseBatting(IDictionary dict)
	{
		Batting bEntity = new Batting ();
		try{
			bEntity.team_name 				= DictToStrValue (dict, "team_name");
			
			bEntity.team_id 				= DictToStrValue (dict, "team_id");
			
			bEntity.team_score 				= DictToStrValue (dict, "team_score");

			// Batsman entries follow the match team-list pattern: an empty list when absent, null
			// entries logged and skipped.
			bEntity.BatsmenList					= new List<BatsmenEntity>();
			IList batsmanList = DictToDictList(dict,"batsman");
			if( batsmanList != null)
			{
				for(int i=0; i < batsmanList.Count ; i++)
				{
					IDictionary batsman = DictListToDict(batsmanList,i);
					if(batsman == null)
					{    
						Debug.LogError("batsman is null:"+ i);
					}else{
						bEntity.BatsmenList.Add(ParseBatsmen(batsman));
					}
				}
			}else
				Debug.LogError("batsmans is null");
		}catch(System.Exception ex){
			Debug.LogError( "ParseBatting parsing error." );
		}
		return bEntity;
	}

	public static BatsmenEntity ParseBatsmen(IDictionary dict)
	{
		BatsmenEntity btEntity = new BatsmenEntity ();
		try{
			btEntity.balls 						= DictToStrValue (dict, "balls");
			
			btEntity.fours 						= DictToStrValue (dict, "fours");
			
			btEntity.name 						= DictToStrValue (dict, "name");
			
			btEntity.runs 						= DictToStrValue (dict, "runs");
			
			// The JSON key is "sixes" while the field is sixers.
			btEntity.sixers 						= DictToStrValue (dict, "sixes");
		}catch(System.Exception ex){
			Debug.LogError( "ParseBatsmen parsing error." );
		}
		return btEntity;
	}

	public static Bowling ParseBowling(IDictionary dict)
	{
		Bowling boEntity = new Bowling ();
		try{
			boEntity.team_name 				= DictToStrValue (dict, "team_name");
			
			boEntity.team_id 				= DictToStrValue (dict, "team_id");
			
			boEntity.team_score 				= DictToStrValue (dict, "team_score");

			boEntity.BowlerList					= new List<BowlerEntity>();
			IList bowlerList = DictToDictList(dict,"bowler");
			if( bowlerList != null)
			{
				for(int i=0; i < bowlerList.Count ; i++)
				{
					IDictionary bowler = DictListToDict(bowlerList,i);
					if(bowler == null)
					{    
						Debug.LogError("bowler is null:"+ i);
					}else{
						boEntity.BowlerList.Add(ParseBowler(bowler));
					}
				}
			}else
				Debug.LogError("batsmans is null");
		}catch(System.Exception ex){
			Debug.LogError( "ParseBowling parsing error." );
		}
		return boEntity;
	}

	public static BowlerEntity ParseBowler(IDictionary dict)
	{
		BowlerEntity boEntity = new BowlerEntity ();
		try{
			// The JSON keys here are "maiden" and "wkts", not the field names.
			boEntity.maidens 						= DictToStrValue (dict, "maiden");
			
			boEntity.name 							= DictToStrValue (dict, "name");
			
			boEntity.overs 							= DictToStrValue (dict, "overs");
			
			boEntity.runs 						= DictToStrValue (dict, "runs");
			
			boEntity.wickets 						= DictToStrValue (dict, "wkts");
		}catch(System.Exception ex){
			Debug.LogError( "ParseBowling parsing error." );
		}
		return boEntity;
	}
	
	/// <summary>
	/// The maxFours and maxSixes leaders are read from fullName and value, while mostRuns and
	/// highestScore use playerName and runs. A missing leader section leaves that name and count
	/// empty instead of failing.
	/// </summary>
	public static GLStats ParseGLStats(IDictionary root)
	{
		GLStats glStatEntity = new GLStats();
		try{
			IDictionary bat = DictToDict (root, "batting");
			glStatEntity.fiftyCount 	= DictToStrValue (bat, "fiftyCount");
			glStatEntity.hundredCount 	= DictToStrValue (bat, "hundredCount");
			glStatEntity.totalFours 	= DictToStrValue (bat, "totalFours");
			glStatEntity.totalRuns 		= DictToStrValue (bat, "totalRuns");
			glStatEntity.totalSixes 	= DictToStrValue (bat, "totalSixes");
			glStatEntity.maxFours 		= new PlayerStats();
			glStatEntity.maxFours.name 	= DictToStrValue(DictToDict(bat,"maxFours"),"fullName");
			glStatEntity.maxFours.count = DictToStrValue(DictToDict(bat,"maxFours"),"value");
			glStatEntity.maxSixes		= new PlayerStats();
			glStatEntity.maxSixes.name 	= DictToStrValue(DictToDict(bat,"maxSixes"),"fullName");
			glStatEntity.maxSixes.count = DictToStrValue(DictToDict(bat,"maxSixes"),"value");
			glStatEntity.mostRuns		= new PlayerStats();
			glStatEntity.mostRuns.name 	= DictToStrValue(DictToDict(bat,"mostRuns"),"playerName");
			glStatEntity.mostRuns.count = DictToStrValue(DictToDict(bat,"mostRuns"),"runs");
			glStatEntity.highestScore	= new PlayerStats();
			glStatEntity.highestScore.name 	= DictToStrValue(DictToDict(bat,"highestScore"),"playerName");
			glStatEntity.highestScore.count = DictToStrValue(DictToDict(bat,"highestScore"),"runs");

			glStatEntity.mostWickets		= new PlayerStats();
			// The bowling section is looked up again for each of these three reads, so a missing
			// section yields empty strings for all three.
			glStatEntity.mostWickets.name 	= DictToStrValue(DictToDict(DictToDict (root, "bowling"),"mostWickets"),"playerName");
		    glStatEntity.mostWickets.count = DictToStrValue(DictToDict(DictToDict (root, "bowling"),"mostWickets"),"wickets");
			glStatEntity.totalWickets = DictToStrValue(DictToDict (root, "bowling"),"totalWickets");
		}catch(System.Exception ex){
			Debug.LogError( "ParseGLStats parsing error." );
		}
		return glStatEntity;
	}
	
	/// <summary>
	/// Builds ranked lists for runs and wickets from the arrays under batting.mostRuns and
	/// bowling.mostWickets, keeping their order. Null entries are skipped without a log, unlike in
	/// the match parsers.
	/// </summary>
	public static Tournamentstats ParseTournamentstats(IDictionary root)
	{
		Tournamentstats tournamentStats = new Tournamentstats();
		try{
			IDictionary bat = DictToDict (root, "batting");
			IList mostRuns = DictToDictList(bat,"mostRuns");
			tournamentStats.mostRunsList		= new List<PlayerStats>();
			if(mostRuns != null)
			{
				for(int i =0;i<mostRuns.Count;i++)
				{
							IDictionary batsman = DictListToDict(mostRuns,i);
							
						
							if(batsman == null)
							{
								continue;
							}
							PlayerStats entity = new PlayerStats();
							entity.name = DictToStrValue(batsman,"playerName");
							entity.count = DictToStrValue(batsman,"runs");
							entity.teamName = DictToStrValue(batsman,"teamShort");
							tournamentStats.mostRunsList.Add(entity);
					
				}
			}
			// The fours and sixes leaders are single entries, parsed as in ParseGLStats.
			tournamentStats.maxFours 		= new PlayerStats();
			tournamentStats.maxFours.name 	= DictToStrValue(DictToDict(bat,"maxFours"),"fullName");
			tournamentStats.maxFours.count = DictToStrValue(DictToDict(bat,"maxFours"),"value");
			tournamentStats.maxSixes		= new PlayerStats();
			tournamentStats.maxSixes.name 	= DictToStrValue(DictToDict(bat,"maxSixes"),"fullName");
			tournamentStats.maxSixes.count = DictToStrValue(DictToDict(bat,"maxSixes"),"value");			


			IDictionary bowl = DictToDict (root, "bowling");
			IList mostWickets = DictToDictList(bowl,"mostWickets");
			tournamentStats.mostWicketsList		= new List<PlayerStats>();
			if(mostWickets != null)
			{
				for(int i =0;i<mostWickets.Count;i++)
				{
					IDictionary bowler = DictListToDict(mostWickets,i);
					if(bowler == null)
					{
						continue;
					}
					PlayerStats entity = new PlayerStats();
					entity.name = DictToStrValue(bowler,"playerName");
					entity.count = DictToStrValue(bowler,"wickets");
					entity.teamName = DictToStrValue(bowler,"teamShort");
					tournamentStats.mostWicketsList.Add(entity);
					
				}
			}
		}catch(System.Exception ex){
			Debug.LogError( "ParseGLStats parsing error." );
		}
		return tournamentStats;
	}

	/// <summary>
	/// Reads the match fields from the nested "match" object, except match_id, which comes from the
	/// root.
	/// </summary>
	public static MatchEntity ParseMatchDataForScoreCard(IDictionary root)
	{
		MatchEntity mEntity = new MatchEntity();
		try{
			IDictionary match = DictToDict(root, "match");
			mEntity.match_id 	= DictToStrValue (root, "match_id");
			mEntity.start_timestamp	= DictToStrValue (match, "start_timestamp");
			mEntity.state		= DictToStrValue (match, "state");
			mEntity.status		= DictToStrValue (match, "status");
			mEntity.tossstatus		= DictToStrValue (match, "tossstatus");

			mEntity.venue			= ParseVenue(DictToDict(match, "venue"));

			mEntity.ScoreTeamList	= new List<ScoreTeamEntity>();
			IList teamList = DictToDictList(match,"teams");
			if( teamList != null)
			{
				for(int i=0; i < teamList.Count ; i++)
				{
					IDictionary team = DictListToDict(teamList,i);
					if(team == null)
					{    
						Debug.LogError("teams is null:"+ i);
					}else{
						mEntity.ScoreTeamList.Add(ParseScoreTeam(team));
					}
				}
			}else
				Debug.LogError("teams is null");

			IList scorecardList 	= DictToDictList(match,"scorecard");
			mEntity.ScorecardList		= new List<ScorecardEntity>();
			if(scorecardList != null)
			{
				for(int i=0; i < scorecardList.Count ; i++)
				{
					IDictionary scorecard = DictListToDict(scorecardList,i);
					if(scorecard == null)
					{
						Debug.LogError("scorecard is null:"+ i);
					}else{
						mEntity.ScorecardList.Add(ParseScorecard(scorecard));
					}
				}
			}else
				Debug.LogError("scorecardList is null");
		}catch(System.Exception ex){
			Debug.LogError( "ParseMatchDataForScoreCard parsing error." );
		}

		return mEntity;
	}

	public static ScorecardEntity ParseScorecard(IDictionary dict)
	{
		ScorecardEntity scoreCardEntity = new ScorecardEntity ();
		try{
			scoreCardEntity.innings_id 				= DictToStrValue (dict, "innings_id");
			
			scoreCardEntity.bat_team_id 			= DictToStrValue (dict, "bat_team_id");
			
			scoreCardEntity.bat_team_name 			= DictToStrValue (dict, "bat_team_name");
			
			scoreCardEntity.score 					= DictToStrValue (dict, "score");
			
			scoreCardEntity.wickets 				= DictToStrValue (dict, "wickets");
			
			scoreCardEntity.overs 					= DictToStrValue (dict, "overs");
		}catch(System.Exception ex){
			Debug.LogError( "ParseBowling parsing error." );
		}
		return scoreCardEntity;
	}

	/// <summary>
	/// A linear search returning the short name of the first team whose id equals teamId, or an
	/// empty string if none matches; a null list throws.
	/// </summary>
	public static string GetTeamShortName (List<ScoreTeamEntity> teams, string teamId)
	{
		for (int i = 0; i < teams.Count; i++) 
		{
			if(teamId == teams[i].id)
			{
				return teams[i].short_name;
			}
		}

		return string.Empty;
	}
}
