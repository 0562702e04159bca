using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FendeVan.Core.Models.Synchronization
{
    /// <summary>
    /// This class is used to combine the client case info and Sync statuses
    /// for the collection in the UI.
    /// </summary>
    public class SyncPortfolioDisplayInformation: INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Each new entry starts in the New status.
        /// </summary>
        public SyncPortfolioDisplayInformation()
        {
            this.Status = Status.New;
        }

        /// <summary>
        /// Backing field so that setting IsChecked raises PropertyChanged.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Raised when IsChecked is set, so the lists bound to IsChecked show a change made by code.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Raises the event on every set, even when the value is unchanged.
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public int? ServerCaseId { get; set; }

        public int PortfolioId { get; set; }

        public DateTime ModifiedDate { get; set; }

        public DateTime? SynchronizationDate { get; set; }

        public string Description { get; set; }

        public string ProductCode { get; set; }

        public Status Status { get; set; }

        public bool ForceSync { get; set; }

        public bool IsSpacer { get; set; }

        public bool IsOwner { get; set; }

        /// <summary>
        /// The policies of the portfolio, and their number.
        /// </summary>
        public System.Collections.Generic.List<SyncPolicyDisplayInformation> SyncPolicyDisplayInformations { get; set; }

        public int IllustrationNumber { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the handler first so an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Declared to satisfy INotifyCollectionChanged; this class never raises it.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;
    }

}
