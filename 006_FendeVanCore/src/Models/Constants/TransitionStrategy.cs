namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Specifies the type of transition
    /// </summary>
    public enum TransitionStrategy
    {
        /// <summary>
        /// MoveAll is 0, so it is the default when no value is set.
        /// </summary>
        MoveAll = 0,
        MoveSlowly = 1,
    }
}
