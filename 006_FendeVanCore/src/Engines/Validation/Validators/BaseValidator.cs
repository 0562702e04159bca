/*
 * Adapts FluentValidation's IValidator<T> contract to two virtual methods, Validate(T) and
 * ValidateAsync(T), which subclasses override. Every untyped or context overload casts its
 * instance to T and forwards to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class BaseValidator<T> : IValidator<T>, IEnumerable<IValidationRule>
    {
        public IEnumerator<IValidationRule> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The cast throws InvalidCastException when the instance is not a T; for reference types a
        /// null passes through as null.
        /// </summary>
        public ValidationResult Validate(object instance)
        {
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

        /// <summary>
        /// The cancellation token is not passed on, since the typed override takes none.
        /// </summary>
        public Task<ValidationResult> ValidateAsync(IValidationContext context, CancellationToken cancellation = default)
        {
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
        /// Routes FluentValidation's own typed async call to the override, again without the token.
        /// </summary>
        Task<ValidationResult> IValidator<T>.ValidateAsync(T instance, CancellationToken cancellation) => ValidateAsync(instance);

        public CascadeMode CascadeMode { get; set; }
    }
}
