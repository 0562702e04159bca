/*
 * Defines client-side updating: getting the update plan for an application tag, installing
 * updates, publishing a manifest together with a file, and raising events when each update and the
 * whole installation finish.
 */
using FendeVan.Desktop.Updater.Events;
using FendeVan.Desktop.Updater.Models;
using System;
using System.Collections.Generic;
using FendeVan.Desktop.Updater.Engines.UpdateService;

namespace FendeVan.Desktop.Updater.Providers.Update
{
    public interface IClientUpdaterProvider
    {
        ICollection<Models.Update> GetUpdatePlan(string applicationTag);

        void Update(string applicationTag);

        bool PublishUpdate(UpdateManifest updateManifest, string filePath);

        event EventHandler<UpdatesInstallationCompletedEventArgs> UpdatesInstallationCompletedHandler;

        event EventHandler<UpdateInstalledEventArgs> UpdateInstalledHandler;
    }
}
