using System.Collections.Generic;
using Castle.DynamicProxy;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur
{
    /// <summary>
    /// Enveloppe un objet d'affaires pour noter le nom de chaque propriété assignée; l'objet
    /// retourné implémente aussi IObservable, dont Changements donne ces noms.
    /// </summary>
    public static class Observateur
    {
        private static readonly ProxyGenerator Generateur = new ProxyGenerator();

        /// <summary>
        /// Retourne l'objet observé, vu par son interface T.
        /// </summary>
        public static T Observer<T>(T cible) where T : class
        {
            return (T)Generateur.CreateInterfaceProxyWithTarget(typeof(T), new[] { typeof(IObservable) }, cible, new IntercepteurChangements());
        }

        /// <summary>
        /// Note le nom des propriétés assignées et répond à IObservable.Changements.
        /// </summary>
        private class IntercepteurChangements : IInterceptor
        {
            private readonly List<string> _changements = new List<string>();

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.DeclaringType == typeof(IObservable))
                {
                    invocation.ReturnValue = _changements;
                    return;
                }

                if (invocation.Method.IsSpecialName && invocation.Method.Name.StartsWith("set_") && !_changements.Contains(invocation.Method.Name.Substring(4)))
                {
                    _changements.Add(invocation.Method.Name.Substring(4));
                }

                invocation.Proceed();
            }
        }
    }
}
