/*
 * Pairs a case's local and remote display information with a modification date, as a plain data
 * row.
 */
using System;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;

namespace VALVIVIO.IPA.Desktop.ViewModels.Helper
{
    public class SyncRow
    {
        public IPASyncCaseDisplayInformation Local { get; set; }
        public IPASyncCaseDisplayInformation Remote { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
