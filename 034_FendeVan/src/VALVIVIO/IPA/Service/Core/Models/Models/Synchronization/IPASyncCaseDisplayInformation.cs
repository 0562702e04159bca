/*
 * Display row for a synchronization case list: server and portfolio ids, dates, product codes,
 * status and flags, with change notification for the checkbox state.
 */
using System;
using System.ComponentModel;

namespace VALVIVIO.IPA.Service.Core.Models.Models.Synchronization
{
    public class IPASyncCaseDisplayInformation : INotifyPropertyChanged
    {
        #region Fields
        private bool _isChecked;
        #endregion

        #region Constructors

        public IPASyncCaseDisplayInformation()
        {
            // New instances start with Status set to Status.New rather than left at the type's
            // default.
            Status = Status.New;
        }
        #endregion Constructors

        #region Public properties

        /// <summary>
        /// IsChecked is the only property that raises PropertyChanged; a bound view is not told
        /// when any other property changes after binding.
        /// </summary>
        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; OnPropertyChanged("IsChecked"); } }
        public int? ServerCaseId { get; set; }
        public int PortfolioId { get; set; }
        public DateTime ModifiedDate { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public string Description { get; set; }
        public string ProductCode { get; set; }
        public Status Status { get; set; }
        public bool ForceSync { get; set; }
        public bool IsSpacer { get; set; }
        public string ProductCodePremiereProtection { get; set; }
        public string IdParcours { get; set; }
        public bool IsOwner { get; set; }
        #endregion Public properties
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events
        #region Methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Methods
    }
}
