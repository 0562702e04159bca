/*
 * Contract for one adjustor by generic type argument or by runtime Type.
 */
using System;
using FluentValidation;

namespace FendeVan.Core.Engines.Adjustment
{
    public interface IFluentValidationAdjustorFactory
    {
        IAdjustor<T> GetAdjustor<T>();
        IAdjustor GetAdjustor(Type type);
    }
}
