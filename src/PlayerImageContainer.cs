/*
 * Caches player icon textures by player id in a static list that every caller shares. SetPlayerImg
 * adds a new entry or fills one whose texture is null, and it never replaces a texture already
 * stored. GetPlayerImg returns the stored texture, or null when the id is missing or has no
 * texture. Both methods scan the list from the start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerImageContainer
{
     static List<PlayerImgEntity> playerImages = new List<PlayerImgEntity> ();

    internal static Texture2D GetPlayerImg (int _playerId)
    {
        for (int i = 0; i < playerImages.Count; i++)
        {
            if(_playerId == playerImages [i].playerId && playerImages [i].iconImg != null)
            {
                return playerImages [i].iconImg;
            }
        }

        return null;
    }

    internal static void SetPlayerImg (int _playerId, Texture2D _img)
    {
        for (int i = 0; i < playerImages.Count; i++)
        {
            if (_playerId == playerImages [i].playerId)
            {
                if (playerImages [i].iconImg != null)
                {
                    // First texture wins, so a later call for the same id is ignored.
                    return;
                }

                // An entry whose texture is still null takes the new one instead of a duplicate
                // entry being added.
                playerImages [i].iconImg = _img;    
                return;
            }
        }

        PlayerImgEntity _playerImg = new PlayerImgEntity ();
        _playerImg.playerId = _playerId;
        _playerImg.iconImg = _img;
        playerImages.Add (_playerImg);
    }
}

public class PlayerImgEntity
{
    public int playerId;
    public Texture2D iconImg;
}
