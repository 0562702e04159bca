// Stand-in for LocalDbApi's instance models (package not served by any registry here): only what
// the desktop (016) and its core (061) read, written from their callers.
namespace LocalDbApi.Models
{
    /// <summary>
    /// State of a LocalDB instance.
    /// </summary>
    public enum State
    {
        Stopped,
        Starting,
        TransitioningToRunning,
        Running
    }

    /// <summary>
    /// A LocalDB instance as it stands.
    /// </summary>
    public class InstanceInfo
    {
        public InstanceInfo(string name, State state)
        {
            Name = name;
            State = state;
        }

        public string Name { get; }

        public State State { get; }
    }
}
