using FluentValidation;

namespace FendeVan.Core.Engines.Adjustment
{
    /// <summary>
    /// An adjustor runs like a FluentValidation validator over an entity, but its rules change values
    /// and report each change as a message.
    /// </summary>
    public interface IAdjustor : IValidator
    {
    }

    /// <summary>
    /// An adjustor of entities of type T, as the adjustor factory resolves it by rule set name.
    /// </summary>
    public interface IAdjustor<T> : IValidator<T>, IAdjustor
    {
    }
}
