/// <summary>
/// A named value kept untyped; WatchVar&lt;T&gt; adds the typed access.
/// </summary>
public class WatchVarBase {
    public readonly string name;
    protected object _value;

    public WatchVarBase(string name) { this.name = name; }
    public WatchVarBase(string name, object val) { this.name = name; _value = val; }
}
