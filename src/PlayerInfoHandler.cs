/*
 * Writes a PlayerStats entry's name, count and team name into three texts. It logs an error for a
 * null entry, and for each missing text it logs an error while still filling the others.
 */
using UnityEngine;

public class PlayerInfoHandler : MonoBehaviour {
    /// <summary>
    /// Because this field is called name, it hides the inherited Object.name for code that uses
    /// this class's type.
    /// </summary>
    public UnityEngine.UI.Text name;
    public UnityEngine.UI.Text value;
    public UnityEngine.UI.Text team;

    public void SetValues(PlayerStats pStats)
    {
        if (pStats != null)
        {
            if (name != null)
            {
                name.text = pStats.name;
            }
            else
            {
                Debug.LogError("PlayerInfoHandler name ui text is null");
            }

            if (value != null)
            {
                // Shows runs or wickets, depending on which list the caller passes in.
                value.text = pStats.count;
            }
            else
            {
                Debug.LogError("PlayerInfoHandler value ui text is null");
            }

            if (team != null)
            {
                team.text = pStats.teamName;
            }
            else
            {
                Debug.LogError("PlayerInfoHandler team ui text is null");
            }
        }
        else
        {
            Debug.LogError("PlayerInfoHandler PlayerStats is null");
        }
    }
}
