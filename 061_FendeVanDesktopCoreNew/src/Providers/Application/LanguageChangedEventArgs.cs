/*
 * Carries the culture chosen in a language change to OnLanguageChanged handlers; Culture is set
 * once, at construction.
 */
using System;
using System.Globalization;


namespace FendeVan.Desktop.CoreNew.Providers.Application
{
    public class LanguageChangedEventArgs : EventArgs
    {
        public CultureInfo Culture { get; private set; }

        public LanguageChangedEventArgs(CultureInfo culture)
        {
            Culture = culture;
        }
    }
}
