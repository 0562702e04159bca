// Stand-in for LocalDbApi's Instance (package not served by any registry here): only the members
// the desktop (016) and its core (061) call, written from their callers. No LocalDB exists here,
// and no server process is started: each instance is a folder under the user's local application
// data holding its state, so instances are created, listed, started, stopped and deleted as the
// callers expect and last from one run to the next. The databases themselves are served by the
// server the connection strings name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LocalDbApi.Models;

namespace LocalDbApi
{
    /// <summary>
    /// Manages the user's LocalDB instances.
    /// </summary>
    public class Instance
    {
        private const string StateFileName = "state";

        private readonly string _instancesPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LocalDbApi", "Instances");

        public List<string> ListInstances()
        {
            if (!Directory.Exists(_instancesPath))
                return new List<string>();

            return Directory.GetDirectories(_instancesPath).Select(Path.GetFileName).ToList();
        }

        /// <summary>
        /// Creates the instance, stopped.
        /// </summary>
        public void Create(string instanceName)
        {
            Directory.CreateDirectory(InstancePath(instanceName));
            WriteState(instanceName, State.Stopped);
        }

        /// <summary>
        /// Throws when the instance does not exist.
        /// </summary>
        public void StartInstance(string instanceName)
        {
            WriteState(instanceName, State.Running);
        }

        /// <summary>
        /// Throws when the instance does not exist.
        /// </summary>
        public void StopInstance(string instanceName)
        {
            WriteState(instanceName, State.Stopped);
        }

        /// <summary>
        /// Throws when the instance does not exist.
        /// </summary>
        public void Delete(string instanceName)
        {
            Directory.Delete(InstancePath(instanceName), true);
        }

        /// <summary>
        /// Throws when the instance does not exist.
        /// </summary>
        public InstanceInfo GetInstance(string instanceName)
        {
            var state = (State)Enum.Parse(typeof(State), File.ReadAllText(Path.Combine(ExistingInstancePath(instanceName), StateFileName)));
            return new InstanceInfo(instanceName, state);
        }

        private string InstancePath(string instanceName)
        {
            return Path.Combine(_instancesPath, instanceName);
        }

        private string ExistingInstancePath(string instanceName)
        {
            var path = InstancePath(instanceName);
            if (!Directory.Exists(path))
                throw new InvalidOperationException($"The LocalDB instance \"{instanceName}\" does not exist.");
            return path;
        }

        private void WriteState(string instanceName, State state)
        {
            File.WriteAllText(Path.Combine(ExistingInstancePath(instanceName), StateFileName), state.ToString());
        }
    }
}
