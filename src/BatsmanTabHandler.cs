/*
 * Copies a batsman's name, runs, fours and sixes into text fields, or only logs an error when the
 * entity is null.
 */
using UnityEngine.UI;
using UnityEngine;

public class BatsmanTabHandler : MonoBehaviour
{
    public Text playerName;
    public Text team;
    public Text inn;
    public Text runs;
    public Text avg;
    public Text sr;
    public Text fours;
    public Text sixs;
    public Text fifty;
    public Text hundred;

    /// <summary>
    /// Only four of the ten text fields are written here; team, innings, average, strike rate,
    /// fifties and hundreds keep their existing text.
    /// </summary>
    public void SetValues (BatsmenEntity _batsmenEntity)
    {
        if (_batsmenEntity != null)
        {
            playerName.text = _batsmenEntity.name;
            runs.text = _batsmenEntity.runs;
            fours.text = _batsmenEntity.fours;
            sixs.text = _batsmenEntity.sixers;
        }
        else
        {
            Debug.LogError ("Batsmen entity is null");
        }
    }
}
