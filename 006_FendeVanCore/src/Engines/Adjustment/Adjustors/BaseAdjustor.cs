/*
 * Base for adjustors that routes each object-typed and context-based Validate and ValidateAsync
 * overload to the typed virtual Validate(T) or ValidateAsync(T), which subclasses override. The
 * base typed methods throw NotImplementedException, as do the enumerator, CreateDescriptor and
 * CanValidateInstancesOfType. A subclass must therefore override whichever typed method its
 * callers reach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;

namespace FendeVan.Core.Engines.Adjustment.Adjustors
{
    public class BaseAdjustor<T>: IAdjustor<T>, IEnumerable<IValidationRule>
    {
        #region IAdjustor

        public IEnumerator<IValidationRule> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [Obsolete("Should use the ValidateAsync, this method will be removed")]
        public ValidationResult Validate(object instance)
        {
            // The cast throws InvalidCastException when the instance is not a T.
            return Validate((T)instance);
        }

        public Task<ValidationResult> ValidateAsync(object instance)
        {
            return ValidateAsync((T)instance);
        }

        public ValidationResult Validate(IValidationContext context)
        {
            return Validate((T)context.InstanceToValidate);
        }

        public Task<ValidationResult> ValidateAsync(IValidationContext context, CancellationToken cancellation = default)
        {
            // Only the instance is taken from the context; its selector and the cancellation token
            // are not passed on.
            return ValidateAsync((T)context.InstanceToValidate);
        }

        public IValidatorDescriptor CreateDescriptor()
        {
            throw new NotImplementedException();
        }

        public bool CanValidateInstancesOfType(Type type)
        {
            throw new NotImplementedException();
        }

        public virtual ValidationResult Validate(T instance)
        {
            throw new NotImplementedException();
        }

        public virtual Task<ValidationResult> ValidateAsync(T instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The explicit interface version also drops the token and calls the overridable overload.
        /// </summary>
        Task<ValidationResult> IValidator<T>.ValidateAsync(T instance, CancellationToken cancellation) => ValidateAsync(instance);

        #endregion

        public CascadeMode CascadeMode { get; set; }
    }
}
