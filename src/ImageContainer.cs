using UnityEngine;

/// <summary>
/// Scene's sprites looked up by name, e.g. the team logos of the fixture filters.
/// </summary>
public class ImageContainer : MonoBehaviour
{
    public static ImageContainer instance;

    public Sprite[] images;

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
    /// Returns null when no sprite has that name.
    /// </summary>
    internal Sprite GetImg(string imgName)
    {
        for (int i = 0; i < images.Length; i++)
        {
            if (images[i] != null && images[i].name == imgName)
                return images[i];
        }
        return null;
    }
}
