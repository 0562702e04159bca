/*
 * Extends the FluentValidation validator factory with lookups for a type. You can get all
 * validators, the validators under a name, or one validator by name, either generic or by runtime
 * Type.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Validation
{
    public interface IFendeVanValidatorFactory : IValidatorFactory
    {
        IEnumerable<IValidator<T>> GetValidators<T>();

        IEnumerable<IValidator<T>> GetValidators<T>(string name);

        IValidator<T> GetValidator<T>(string name);
        
        IValidator GetValidator(Type type, string name);
    }
}
