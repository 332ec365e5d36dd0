/// <summary>
/// Marks the settings entities of one CustomTransition direction.
/// </summary>
public interface ITransition
{
}
