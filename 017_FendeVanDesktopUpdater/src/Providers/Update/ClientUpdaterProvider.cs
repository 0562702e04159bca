/*
 * Runs a client update end to end. Update first kills every running executable under the
 * registry-recorded install folder except this one, remembering their paths. On a worker task it
 * asks the update service for a plan based on the local version, which comes from the database or
 * else from configuration. It then applies each update in ascending version order by downloading
 * its manifest and running the file action and then the SQL action, and records each update in the
 * database. Progress is reported through IProgress. Finally, CompleteUpdate restarts the killed
 * executables and launches a delayed batch command, whether or not the work threw.
 */
using VALVIVIO.IPA.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Engines.UpdateService;
using FendeVan.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions;
using FendeVan.Desktop.Updater.Events;
using FendeVan.Desktop.Updater.Models;
using FendeVan.Desktop.Updater.Workflows.Extensions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Desktop.Updater.Providers.Update
{
    /// <summary>
    /// Represents a provider for Updating procedures
    /// </summary>
    public class ClientUpdaterProvider : IClientUpdaterProvider
    {
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger<ClientUpdaterProvider>();
        private readonly IUpdateServiceClient _updateServiceClient = default(IUpdateServiceClient);
        private readonly IUpdateDatabaseClient _updateDatabaseClient = default(IUpdateDatabaseClient);
        private readonly System.Reflection.AssemblyName _currentAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName();
        /// <summary>
        /// Paths recorded by CloseExecutable and replayed by StartExecutables, so CompleteUpdate
        /// restarts only programs that were actually running when PrepareUpdate ran.
        /// </summary>
        private readonly List<string> _closedExecutablePaths = default(List<string>);

        /// <summary>
        /// This is a relative path, so the batch file is created, appended to and run in the
        /// process's current working directory.
        /// </summary>
        private const string BatchFile = "xcopy_file.bat";

        /// <summary>
        /// Occurs when the updates has been installed.
        /// </summary>
        public event EventHandler<UpdatesInstallationCompletedEventArgs> UpdatesInstallationCompletedHandler;

        /// <summary>
        /// Occurs when an update has been installed.
        /// </summary>
        public event EventHandler<UpdateInstalledEventArgs> UpdateInstalledHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientUpdaterProvider" /> class.
        /// </summary>
        /// <param name="updateServiceClient">The update service client.</param>
        /// <param name="updateDatabaseClient">The update database client.</param>
        public ClientUpdaterProvider(IUpdateServiceClient updateServiceClient, IUpdateDatabaseClient updateDatabaseClient)
        {
            _updateServiceClient = updateServiceClient;
            _updateDatabaseClient = updateDatabaseClient;
            _closedExecutablePaths = new List<string>();
        }

        /// <summary>
        /// Gets the update plan.
        /// </summary>
        /// <returns></returns>
        public ICollection<Models.Update> GetUpdatePlan(string applicationTag)
        {
            var currentVersion = this.GetCurrentVersion();

            // The plan is requested relative to the local version, so the service decides which
            // newer updates apply.
            var response = _updateServiceClient.GetUpdatePlan(new GetUpdatePlanRequest
            {
                ApplicationTag = applicationTag,
                Version = currentVersion
            });

            // A null response from a failed request becomes an empty plan, so Update then applies
            // nothing and goes straight to cleanup.
            return response != null ? response.Updates : new List<Models.Update>();
        }

        /// <summary>
        /// Publishes the update.
        /// </summary>
        /// <param name="updateManifest">The update manifest.</param>
        /// <returns></returns>
        public bool PublishUpdate(UpdateManifest updateManifest, string filePath)
        {
            //Converts to byte array
            var manifestContent = UpdateManifest.SaveManifest(updateManifest);

            // The manifest bytes travel inline as Content, and the tag, comment and mandatory flag
            // are fixed here rather than taken from the manifest.
            var response = _updateServiceClient.PublishUpdate(new Engines.UpdateService.Requests.PublishUpdateRequest
            {
                ApplicationTag = "IPA",
                Comment = "This is a test update.",
                Creator = Environment.UserName,
                IsMandatory = true,
                ExternalContentUri = "",
                Content = manifestContent
            });

            return response != null && response.UpdateSuccessful;
            }

        /// <summary>
        /// Installs the available updates.
        /// </summary>
        /// <param name="applicationTag">The application tag.</param>
        public async void Update(string applicationTag)
        {
            try
            {
                // Executables are killed before the worker task starts, so no update file is
                // replaced while one of them is running.
                PrepareUpdate(ObtenirPathInstallation());

                // Progress is created on the calling thread, so Report calls from the worker task
                // run this callback on that thread's synchronization context, which is the UI
                // thread when Update is called from the UI; listeners receive a null sender.
                var progressHandler = new Progress<UpdateInstalledEventArgs>(value =>
                {
                    //Fire the Event
                    if (UpdateInstalledHandler != null)
                        UpdateInstalledHandler(null, value);
                });
                IProgress<UpdateInstalledEventArgs> progress = progressHandler;

                //Launching the update operation
                await Task.Run(() =>
                {
                    var availableUpdates = this.GetUpdatePlan(applicationTag);

                    _log.DebugFormat("Nombre de mise à jour disponibles: {0}", availableUpdates.Count);

                    var nbUpdateInstalled = 0;

                    //Raise the event
                    var eventArgs = new UpdateInstalledEventArgs
                    {
                        UpdateIndex = nbUpdateInstalled,
                        TotalUpdateCount = availableUpdates.Count
                    };

                    // An initial report with index 0 and the total count lets listeners show the
                    // totals before the first update is applied.
                    progress.Report(eventArgs);

                    // The post-increment passes the number already installed, and the private
                    // Update adds one for its own report; with three updates the reports read 1 of
                    // 3, 2 of 3 and 3 of 3.
                    foreach (var availableUpdate in availableUpdates.AsQueryable().OrderByVersion())
                    {
                        // The first failed update stops the loop, so later versions are never
                        // applied on top of a missing one.
                        if (!Update(availableUpdate, progress, nbUpdateInstalled++, availableUpdates.Count))
                            break; //Exception occurred...
                    }

                    return;
                });
            }
            finally
            {
                //Clean
                this.CompleteUpdate();

            }

            // The completion event fires only if the body finished without throwing, and it comes
            // after CompleteUpdate has already started the restart command; both arguments are
            // null.
            if (UpdatesInstallationCompletedHandler != null)
                UpdatesInstallationCompletedHandler(null, null);
        }

        /// <summary>
        /// Updates the specified update.
        /// </summary>
        /// <param name="update">The update.</param>
        private bool Update(Models.Update update, IProgress<UpdateInstalledEventArgs> progress, int nbUpdateInstalled, int nbAvailableUpdates)
        {
            //Update the client
            Exception exception = null;

            // The update is recorded in the database only after ProcessUpdate returns without
            // throwing. A false result from InsertUpdate is not treated as a failure, because only
            // exceptions are captured here.
            try
            {
                this.ProcessUpdate(update);

                _updateDatabaseClient.InsertUpdate(update);
            }
            catch (Exception e)
            {
                exception = e;
            }

            //Updates the current count.
            nbUpdateInstalled = nbUpdateInstalled + 1;

            //Raise the event
            var eventArgs = new UpdateInstalledEventArgs
            {
                UpdateIndex = nbUpdateInstalled,
                TotalUpdateCount = nbAvailableUpdates,
                Update = update,
                Exception = exception
            };

            // Every attempt is reported, including a failed one; in that case Exception is set, so
            // listeners can tell failure from success by that field.
            progress.Report(eventArgs);

            return exception == null;
        }

        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <returns></returns>
        private string GetCurrentVersion()
        {
            // The database value wins. The configured SoftVersion is used only when the database
            // returns an empty or whitespace string, which it does when the table is empty or a
            // SqlException occurs.
            var currentVersion = _updateDatabaseClient.GetCurrentVersion();

            //Get Version from the configuration.
            if (string.IsNullOrWhiteSpace(currentVersion))
            {
                currentVersion = ConfigurationManager.AppSettings["SoftVersion"];
            }

            return currentVersion;
        }

        /// <summary>
        /// Closes the running executables found under the installation directory.
        /// </summary>
        private void PrepareUpdate(string rootDirectoryPath)
        {
            var files = Directory.GetFiles(rootDirectoryPath, "*.exe", SearchOption.AllDirectories);

            foreach (var file in files)
            {
                // This is a case-sensitive substring test on the file name, so any executable
                // whose name contains the entry assembly's name is spared, not only the updater
                // itself.
                if (!Path.GetFileName(file).Contains(_currentAssemblyName.Name))
                {
                    CloseExecutable(file);
                }
            }
        }

        /// <summary>
        /// Kills the running processes of the specified executable.
        /// </summary>
        /// <param name="executablePath"></param>
        private void CloseExecutable(string executablePath)
        {
            try
            {
                // Processes are matched by file name only, so a running program with the same name
                // from another folder is also killed.
                var existingExecutables = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executablePath));

                if (existingExecutables.Any())
                {
                    _log.DebugFormat("Closing executable {0}...", executablePath);
                    // The path is recorded before any kill is attempted, so it is restarted later
                    // even if a kill below throws.
                    _closedExecutablePaths.Add(executablePath);
                }

                //Kill this process.
                foreach (var executable in existingExecutables)
                {
                    executable.Kill();
                }

                _log.DebugFormat("Executable {0} closed", executablePath);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so one executable that cannot be closed does
                // not stop PrepareUpdate from closing the others.
                _log.Error(($"Executable {executablePath} ne s'est pas terminé correctement "), e);
            }
        }

        private void StartExecutables()
        {
            foreach (var executablePath in _closedExecutablePaths)
            {
                _log.DebugFormat("Starting executable {0}...", executablePath);

                // The working directory is set to the executable's own folder, so relative paths
                // inside the restarted program resolve as they do under a normal launch.
                var processStartInfo = new ProcessStartInfo
                {
                    FileName = executablePath,
                    WorkingDirectory = Path.GetDirectoryName(executablePath)
                };

                Process.Start(processStartInfo);

                _log.DebugFormat("Executable {0} started", executablePath);
            }
        }

        /// <summary>
        /// Processes the update.
        /// </summary>
        /// <param name="update">The update.</param>
        private void ProcessUpdate(Models.Update update)
        {
            var getUpdateContentTask = _updateServiceClient.GetUpdateContentAsync(new GetUpdateContentRequest
            {
                ApplicationTag = update.ApplicationTag,
                Version = update.Version
            });

            // The download is awaited synchronously here; this runs on the worker task started in
            // Update, not on the UI thread.
            getUpdateContentTask.Wait();

            var manifest = UpdateManifest.LoadManifest(getUpdateContentTask.Result);
            
            var localFileUpdateAction = manifest.FileUpdateAction;

            // File changes are applied before SQL changes, and either action may be absent from a
            // manifest.
            if (localFileUpdateAction != null)
                localFileUpdateAction.Execute();

            var sqlUpdateAction = manifest.SqlUpdateAction;

            if (sqlUpdateAction != null)
                sqlUpdateAction.Execute();
        }

        private void CompleteUpdate()
        {
            //Starts all the closed executables
            StartExecutables();

            // AppendAllText adds to any existing file. The two lines run the desktop executable by
            // name and then delete the batch file itself through %0.
            File.AppendAllText(BatchFile, "VALVIVIO.IPA.Desktop.exe" + Environment.NewLine);
            File.AppendAllText(BatchFile, "del %0");

            _log.InfoFormat("----- Liste des executions après update : {0}", BatchFile);

            var startInfo = new ProcessStartInfo()
            {
                Arguments = string.Format("/C \"C:\\windows\\system32\\choice.exe\" /C Y /N /D Y /T 2 & {0}", BatchFile),
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            };

            _log.InfoFormat($"Batchfile to be executed before application restart: [{startInfo.Arguments}].");

            // The command is started without waiting, so CompleteUpdate returns at once and the
            // delay runs on its own.
            Process.Start(startInfo);
        }

        #region Méthodes publiques

       public string ObtenirPathInstallation()
        {
            var valeurRegistrePathModeLocal = string.Empty;
            // The 64-bit view is read first, under the WOW6432Node key.
            valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, Microsoft.Win32.RegistryView.Registry64,
                @"SOFTWARE\Wow6432Node\Quanedor\Illustration");
            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                // The 32-bit view is tried only when the first lookup produced nothing. If both
                // fail, an empty string is returned.
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal,Microsoft.Win32.RegistryView.Registry32,
                    @"SOFTWARE\Quanedor\Illustration");
            }
            return valeurRegistrePathModeLocal;
        }

        private string ObtenirValeurRegistrePathModeLocal(string valeurRegistrePathModeLocal, Microsoft.Win32.RegistryView typeRegistre,
            string registreRouteCleInstallationIllustration)
        {
            Microsoft.Win32.RegistryKey localMachineX64View =
                Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, typeRegistre);
            // OpenSubKey returns null when the key is missing, so the caller's value is passed
            // back unchanged in that case.
            localMachineX64View = localMachineX64View.OpenSubKey(registreRouteCleInstallationIllustration);

            if (localMachineX64View != null)
            {
                // The InstallPath value is read as an object and turned into a string here.
                valeurRegistrePathModeLocal = localMachineX64View.GetValue("InstallPath").ToString();
            }              
            return valeurRegistrePathModeLocal;
        }
        #endregion
    }
}
