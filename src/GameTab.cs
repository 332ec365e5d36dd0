/*
 * Shows one game as a tile. Init binds a GameEntity, sets the "Play" label and the image, then
 * calls LoadGameImage. LoadGameImage either copies a texture that is already loaded or asks the
 * entity to load it, and OnGetImage applies the result. OnClick opens the entity's PlayStoreLink.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTab : MonoBehaviour
{
    bool isLoadingImg = false;

    public RawImage img;
    public Text text;
    public GameEntity entity;
    // Use this for initialization
    void Start()
    {

    }

    internal void Init(GameEntity _entity)
    {
        entity = _entity;
        if (entity.ImgTexture == null)
        {
            Debug.Log("Image not loaded");
            // Plain assignment replaces any handler the entity already held. OnDisable removes it
            // again so a disabled tile stops receiving the callback.
            entity.OnImageLoad = ImageLoaded;
        }
        else
        {
            img.texture = entity.ImgTexture;
        }

        text.text = "Play " + entity.Name;

        LoadGameImage();

    }

    void LoadGameImage()
    {
        isLoadingImg = true;
        if (!entity.IsImgLoaded)
        {
            entity.LoadImgTexture(OnGetImage);
        }
        else
        {
            img.texture = entity.ImgTexture;
        }
    }

    void OnGetImage()
    {
        if (entity.IsImgLoaded)
        {
            img.texture = entity.ImgTexture;
        }
        else
        {
            Debug.Log("Image Can't be loaded");
        }
        isLoadingImg = false;
    }

    void ImageLoaded()
    {
        if (entity.IsImgLoaded)
        {
            img.texture = entity.ImgTexture;
        }
    }

    void OnDisable()
    {
        if(entity != null)
        entity.OnImageLoad -= ImageLoaded;
    }

    public void OnClick()
    {
        

        Debug.Log("Clicked: " + entity.Name);
        Debug.Log("Opening Url: " + entity.PlayStoreLink);
        Application.OpenURL(entity.PlayStoreLink);
    }


}
