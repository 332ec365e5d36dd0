/// <summary>
/// Typed wrapper over WatchVarBase whose Value casts the stored object to T.
/// </summary>
public class WatchVar<T> : WatchVarBase {
    public WatchVar(string name) : base(name) { }
    public WatchVar(string name, T val) : base(name, val) { }
    public T Value { get { return (T)_value; } set { _value = value; } }
}
