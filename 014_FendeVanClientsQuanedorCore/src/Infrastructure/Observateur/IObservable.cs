/*
 * Declares one read-only member exposing a sequence of strings.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur
{
    public interface IObservable
    {
        IEnumerable<string> Changements { get; }
    }
}
