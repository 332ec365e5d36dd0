/*
 * User profile set once through its internal constructor and exposed through read-only properties.
 * isImageLoaded is a flag the caller passes in. Nothing in this class loads the image from
 * ImageURL or changes that flag. gender is kept as a plain int.
 */
using UnityEngine;

public class UserEntity
{
    private string firstName;
    private string lastName;
    private string userName;
    private int gender;
    private string imageURL;
    private bool isImageLoaded;

    internal UserEntity(string _firstName, string _lastName, string _userName, int _gender, string _imageURL, bool _isImageLoaded)
    {
        firstName = _firstName;
        lastName = _lastName;
        userName = _userName;
        gender = _gender;
        imageURL = _imageURL;
        isImageLoaded = _isImageLoaded;
    }

    public string FirstName
    {
        get
        {
            return firstName;
        }
    }

    public string LastName
    {
        get
        {
            return lastName;
        }
    }
    public string UserName
    {
        get
        {
            return userName;
        }
    }
    public int Gender
    {
        get
        {
            return gender;
        }
    }

    public string ImageURL
    {
        get
        {
            return imageURL;
        }
    }

    public bool IsImageLoaded
    {
        get
        {
            return isImageLoaded;
        }
    }

}
