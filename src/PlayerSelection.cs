using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player picked on a player card: the card's name and its photo.
/// </summary>
public class PlayerSelection : MonoBehaviour
{
    public Text playerName;
    public RawImage playerPic;

    internal void SetPlayerDetails(string _name, RawImage profilePic)
    {
        playerName.text = _name;
        playerPic.texture = profilePic.texture;
        gameObject.SetActive(true);
    }
}
