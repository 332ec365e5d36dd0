/// <summary>
/// The scene's UI controller that LoaderManager and ErrorMsgManager hand the loader and error popup to.
/// </summary>
public interface IErrorMsgNLoader
{
    void ShowLoader();
    void HideLoader();
    void ShowMessagePopup(string message);
}
