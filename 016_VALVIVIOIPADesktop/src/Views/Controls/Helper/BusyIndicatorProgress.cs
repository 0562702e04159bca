/*
 * Carries a progress bar's current value, maximum and a visibility text as bindable state. Every
 * setter raises PropertyChanged with its property's name.
 */
using System;
using System.ComponentModel;

namespace VALVIVIO.IPA.Desktop.Views.Controls.Helper
{
    public class BusyIndicatorProgress : INotifyPropertyChanged
    {

        private int currentProgressValue;
        public int CurrentProgressValue
        {
            get { return this.currentProgressValue; }
            // Raises the event even when the value is unchanged, and nothing checks it against
            // MaxProgressValue.
            set
            {
                this.currentProgressValue = value;
                this.NotifyPropertyChanged("CurrentProgressValue");
            }
        }

        private int maxProgressValue;
        public int MaxProgressValue
        {
            get
            {
                return this.maxProgressValue;
            }
            set
            {
                this.maxProgressValue = value;
                this.NotifyPropertyChanged("MaxProgressValue");
            }
        }

        private string textualProgressBarVisibility;
        /// <summary>
        /// Held as a string, not a Visibility value, so whatever binds to it receives text.
        /// </summary>
        public string TextualProgressBarVisibility
        {
            get
            {
                return this.textualProgressBarVisibility;
            }
            set
            {
                this.textualProgressBarVisibility = value;
                this.NotifyPropertyChanged("TextualProgressBarVisibility");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        private void NotifyPropertyChanged(String prop)
        {
            // Skips raising when nothing is subscribed, so setting properties before any binding
            // attaches does nothing extra.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
