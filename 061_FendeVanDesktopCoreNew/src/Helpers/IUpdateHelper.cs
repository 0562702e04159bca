/*
 * Contract for checking update-service availability and pending updates, tracking the soft and
 * hard limits since the last update check, and launching the updater.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public interface IUpdateHelper
    {
        bool IsUpdateServiceOnline();
        bool HasAvailableUpdates();
        bool HasAvailableMandatoryUpdates();
        bool CanAccessToSyncWindow();
        bool IsSoftLimitReached();
        bool IsHardLimitReached();
        void Update();
        void ResetSoftAndHardLimitCounter();
        UpdateInformationEnum CheckUpdate();
        ICollection<Update> GetAvailableUpdates();
        String GetCurrentUpdateVersion();
        int GetDaysLeftBeforeHardLimit();
    }
}
