// Stands in for the native share sheet plug-in: constructing it shares the subject and text, here printed through the engine host.
public class ShareApplication
{
	public ShareApplication (string subject, string text)
	{
		UnityEngine.EngineHost.Output?.Invoke ("Share: " + subject + " " + text);
	}
}
