/*
 * Base for view models, providing change notification and a disposal flag; once Dispose has run,
 * OnPropertyChanged raises nothing. Subclasses put cleanup in OnDispose, which runs before the
 * flag is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace VALVIVIO.IPA.Desktop.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        protected virtual bool IsDisposed { get; private set; }

        protected ViewModelBase()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (IsDisposed) return;
            VerifyPropertyName(propertyName);
            // Copying the delegate to a local keeps a handler removed on another thread from
            // turning it null between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null) return;
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            handler(this, e);
        }

        public virtual void Dispose()
        {
            OnDispose();
            IsDisposed = true;
        }

        protected virtual void OnDispose()
        {

        }

        /// <summary>
        /// The Conditional attribute drops calls to this method outside DEBUG builds; an unknown
        /// name fails a debug assertion, or throws when ThrowOnInvalidPropertyName is overridden to
        /// return true.
        /// </summary>
        [Conditional("DEBUG"), DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            if (TypeDescriptor.GetProperties(this)[propertyName] != null) return;
            string msg = "Invalid property name: " + propertyName;
            if (ThrowOnInvalidPropertyName) throw new Exception(msg);
            Debug.Fail(msg);
        }
    }
}
