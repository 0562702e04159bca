/*
 * GetDefaultValues takes a plain object parameter named T; it is not a generic method.
 */
namespace FendeVan.Core.Engines.DefaultValues
{
    public interface IDefaultValuesFactory
    {
        IDefaultValues GetDefaultValues(object T);
    }
}
