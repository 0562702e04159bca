/*
 * GetInstance<T> hands out a configuration reader typed to T that reports whether a section exists
 * and returns one section or a List of them.
 */
namespace FendeVan.Core.Engines.Configuration
{
    public interface IPolicyProductConfigurationFactory
    {
        IPolicyProductConfiguration<T> GetInstance<T>();
    }

    public interface IPolicyProductConfiguration<T>
    {
        bool HasConfigurationSection();
        T GetConfigurationSection();
        System.Collections.Generic.List<T> GetConfigurationSections();
    }
}
