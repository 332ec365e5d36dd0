/*
 * Scene component exposing icon, toggle and flag sprites through a static instance, where the
 * first Awake wins and later ones only log. GetFlag picks a flag by country name.
 */
using UnityEngine;
public class IconLoader : MonoBehaviour
{

    public static IconLoader instance;

    public Texture playerDefaultIcon;
    public Texture playerCoverIcon;
    public Sprite[] flags;

    public Sprite toggleActive;

    public Sprite toggleInActive;

    //Prediction Game
    public Sprite[] pTFlags;
    public Sprite correctIcon;
    public Sprite inCorrectIcon;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
            Debug.LogError("Trying to create another instance");

    }

    /// <summary>
    /// Strips spaces from the name and uppercases it, then tests each FLAGS name as a substring,
    /// with the last match winning. Example: New Zealand becomes NEWZEALAND, giving index 5. No
    /// match returns flags[0].
    /// </summary>
    internal Sprite GetFlag(string countryName)
    {

        int flagIndexId = 0;

        for (int i = 0; i < flags.Length; i++)
        {
            if (countryName.Trim().Replace(" ", string.Empty).ToUpper().Contains(((Enums.FLAGS)i).ToString().Trim().ToUpper()))
            {
                flagIndexId = i;
            }
        }
        return flags[flagIndexId];
    }
}
