namespace BraveLin
{
    /// <summary>
    /// The events that Dispatcher is keyed by.
    /// </summary>
    public enum EventID
    {
        None
    }
}
