using System.Text.RegularExpressions;

public static class Validate
{
    /// <summary>
    /// One @, no spaces, and a dot in the domain part.
    /// </summary>
    public static bool IsEmail(string email)
    {
        return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
    }
}
