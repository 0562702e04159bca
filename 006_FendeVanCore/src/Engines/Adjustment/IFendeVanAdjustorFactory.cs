/*
 * Extends the FluentValidation validator factory with adjustor lookups for a type T. You can get
 * every adjustor, the adjustors under a name, or a single adjustor, with or without a name.
 */
using FluentValidation;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Adjustment
{
    public interface IFendeVanAdjustorFactory : IValidatorFactory
    {
        IEnumerable<IAdjustor<T>> GetAdjustors<T>();

        IEnumerable<IAdjustor<T>> GetAdjustors<T>(string name);

        IAdjustor<T> GetAdjustor<T>(string name);

        IAdjustor<T> GetAdjustor<T>();
    }
}
