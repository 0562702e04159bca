/*
 * Describes a local web server that can be started and stopped, reports its port and running
 * state, exposes a ready callback, and builds local, remote and language-specific addresses.
 */
using System;

namespace FendeVan.Desktop.CoreNew.Providers.WebServer
{
    public interface IWebServerProvider
    {
        void Start();

        void Stop();

        int Port { get; }

        Action WebServerReadyEvent { get; set; }

        bool IsStarted { get; }

        string GetLocalBaseAddress { get; }

        string GetRemoteServerHost { get; }

        string GetBaseRemoteServerAddress { get; }

        string GetBaseClaimsDesktopAddress { get; }

        string GetClaimsDesktopAddress(string lang);
    }
}
