/*
 * Copies a bowler's name, runs and wickets into text fields, or only logs an error when the entity
 * is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlerTabHandler : MonoBehaviour
{
    public Text playerName;
    public Text team;
    public Text matches;
    public Text balls;
    public Text runs;
    public Text wickets;
    public Text econ;
    public Text wkt4;
    public Text wkt5;

    /// <summary>
    /// Matches, balls, economy, team and the four- and five-wicket fields are not written here and
    /// keep their existing text.
    /// </summary>
    public void SetValues (BowlerEntity _bowlerEntity)
    {
        if (_bowlerEntity != null)
        {
            playerName.text = _bowlerEntity.name;
            runs.text = _bowlerEntity.runs;
            wickets.text = _bowlerEntity.wickets;
        }
        else
        {
            Debug.LogError ("BowlerEntity is null");
        }
    }
}
