using System;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using AppLife.Api;
using System.ComponentModel;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using TorvoZo.SoftwareUpdate.UpdateGui;
using static System.Environment;
using TorvoZo.SoftwareUpdate.Properties;


namespace TorvoZo.SoftwareUpdate
{
    /// <summary>
	/// Wraps all mandatory functions of the underlying update service. 
	/// </summary>
    public class UpdateEngine : IDisposable
    {
        private UpdateController _updateController;
        /// <summary>
        /// Set by each CheckForUpdateAndGetInfo call and read by UpdateController_UpdateFound
        /// during that check.
        /// </summary>
        private bool _checkAvailabilityForVersion;
        /// <summary>
        /// Download error recorded by Worker_DoWork and raised again on the waiting thread.
        /// </summary>
        private Exception _workerException;
        #region Private Constants
        private const string _cKeyDeploymentVersion = "InstalledVersion";
        private const string _cLimitedAvailability = "LimitedAvailability";
        private const string _cGeneralUpdate = "GeneralUpdate";
        private const string CProcessor_x86 = "x86";
        private const string CProcessor_x64 = "x64";
        /// <summary>
        /// These four IDs are the only ones GetPkToken accepts.
        /// </summary>
        private const string CTorvoZoVerifyServiceGuid = "b39f654b-b61d-484a-a5ce-747e4110b065";
        private const string CTorvoZoSoftwareUpdateServiceGuid = "66e66429-f224-4d4c-8931-5ec7431cea5a";
        private const string CTorvoZoUpdateLauncherGuid = "47781e40-1efb-45b1-9e30-4d076959d0bd";
        private const string CTorvoZoReportViewerGuid = "c06497fb-2391-465f-95f2-844666ac8410";
        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Creates an new UpdateEngine for checking application updates. (The current version is read from the local Registry.)
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateLocation">Update storage location.</param>
        /// <param name="registryKeyVersion">Update Registry key holding the current version number.</param>
        /// <param name="overrideHostProcessInfo">
        /// True if the Update System should use the name of your application. 
        /// False if it should use the name of the host process your application is running as.
        /// </param>
        /// <param name="addProcessorTypeToUrl">
        /// Add the processor type to the update URL.
        /// </param>
        /// <param name="useUacElevation">
        /// If true the application is elevated with UAC screen.
        /// </param>
        /// <param name="useUpdateServiceElevation">
        /// If true the application is elevated with the Update Service.
        /// </param>
        public UpdateEngine(Guid applicationId, string applicationName, string updateLocation, string registryKeyVersion
               , bool overrideHostProcessInfo, bool addProcessorTypeToUrl, bool useUacElevation, bool useUpdateServiceElevation)
        {
            // Only the location and the key are checked before the registry read. The application
            // ID and name are validated later in CreateUpdateEngine.
            if (string.IsNullOrEmpty(updateLocation)) throw new ArgumentNullException("updateLocation");
            if (string.IsNullOrEmpty(registryKeyVersion)) throw new ArgumentNullException("registryKeyVersion");

            // Read deployment version from registry.
            string deploymentVersion = ReadDeploymentVersionFromRegistry(registryKeyVersion);
            if (deploymentVersion == null)
            {
                deploymentVersion = "1.0.0.0";
            }

            // new Version throws if the stored text is not a dotted number of two to four parts.
            // For example, "3.11.2" parses but "3.11 beta" throws.
            CreateUpdateEngine(applicationId, applicationName, updateLocation, new Version(deploymentVersion), overrideHostProcessInfo, addProcessorTypeToUrl, useUacElevation, useUpdateServiceElevation);
        }

        /// <summary>
        /// Creates an new UpdateEngine for checking application updates. (The current version is read from the local Registry.)
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateLocation">Update storage location.</param>
        /// <param name="registryKeyVersion">Update Registry key holding the current version number.</param>
        /// <param name="overrideHostProcessInfo">
        /// True if the Update System should use the name of your application. 
        /// False if it should use the name of the host process your application is running as.
        /// </param>
        public UpdateEngine(Guid applicationId, string applicationName, string updateLocation, string registryKeyVersion
            , bool overrideHostProcessInfo) : this(applicationId, applicationName, updateLocation, registryKeyVersion, overrideHostProcessInfo, false, false, false)
        {
        }

        /// <summary>
        /// Creates an new UpdateEngine for checking application updates. (The current version is directly taken as parameter.)
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateLocation">Update storage location.</param>
        /// <param name="actualVersion">Current product version.</param>
        /// <param name="overrideHostProcessInfo">
        /// True if the Update System should use the name of your application. 
        /// False if it should use the name of the host process your application is running as.
        /// </param>
        /// <param name="addProcessorTypeToUrl">
        /// Add the processor type to the update URL.
        /// </param>
        /// <param name="useUacElevation">
        /// If true the application is elevated with UAC screen.
        /// </param>
        /// <param name="useUpdateServiceElevation">
        /// If true the application is elevated with the Update Service.
        /// </param>
        public UpdateEngine(Guid applicationId, string applicationName, string updateLocation, Version actualVersion
                       , bool overrideHostProcessInfo, bool addProcessorTypeToUrl, bool useUacElevation, bool useUpdateServiceElevation)
        {
            // All constructors end here. The five-argument ones pass false for the processor
            // folder and both elevation flags.
            CreateUpdateEngine(applicationId, applicationName, updateLocation, actualVersion, overrideHostProcessInfo, addProcessorTypeToUrl, useUacElevation, useUpdateServiceElevation);
        }

        /// <summary>
        /// Creates an new UpdateEngine for checking application updates. (The current version is directly taken as parameter.)
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateLocation">Update storage location.</param>
        /// <param name="actualVersion">Current product version.</param>
        /// <param name="overrideHostProcessInfo">
        /// True if the Update System should use the name of your application. 
        /// False if it should use the name of the host process your application is running as.
        /// </param>
        public UpdateEngine(Guid applicationId, string applicationName, string updateLocation, Version actualVersion
            , bool overrideHostProcessInfo) : this(applicationId, applicationName, updateLocation, actualVersion, overrideHostProcessInfo, false, false, false)
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Validates the arguments and configures the single UpdateController this engine owns and
        /// disposes. GetPkToken throws for any application ID other than the four known ones, so
        /// construction fails for every other ID.
        /// </summary>
        private void CreateUpdateEngine(Guid applicationId, string applicationName, string updateLocation, Version actualVersion
                                        , bool overrideHostProcessInfo, bool addProcessorTypeToUrl, bool useUacElevation, bool useUpdateServiceElevation)
        {
            if (applicationId == System.Guid.Empty) throw new ArgumentOutOfRangeException("applicationId");
            if (string.IsNullOrEmpty(applicationName)) throw new ArgumentNullException("applicationName");
            if (string.IsNullOrEmpty(updateLocation)) throw new ArgumentNullException("updateLocation");
            if (actualVersion == null) throw new ArgumentNullException("actualVersion");

            string url = updateLocation;
            if (addProcessorTypeToUrl)
            {
                string processorTypePath = UpdateEngine.GetProcessorType();
                if (!string.IsNullOrEmpty(processorTypePath))
                {
                    url = Path.Combine(url, processorTypePath);
                }
            }

            _updateController = new UpdateController();
            _updateController.ApplicationId = applicationId;
            _updateController.BypassProxyOnLocal = true;
            _updateController.PublicKeyToken = GetPkToken(applicationId);
            _updateController.UpdateLocation = url;
            _updateController.Version = actualVersion;

            // The update service wins when both elevation flags are true. With neither flag set,
            // ElevationType is not set here.
            if (useUpdateServiceElevation)
            {
                _updateController.ElevationType = UpdateElevationType.UpdateService;
            }
            else if (useUacElevation)
            {
                _updateController.ElevationType = UpdateElevationType.WindowsUac;
            }

            // Points the update system at applicationName in the directory of the running
            // executable. For example, C:\Apps\Tool\Host.exe with "Tool.exe" gives
            // C:\Apps\Tool\Tool.exe.
            if (overrideHostProcessInfo)
                _updateController.OverrideAssemblyLocation(Path.Combine(UpdateEngine.GetExePath(), applicationName));
        }

        /// <summary>
        /// Reports the bitness of Windows, not of this process, so a 32-bit process on 64-bit
        /// Windows gets "x64". Any exception falls back to "x86".
        /// </summary>
        private static string GetProcessorType()
        {
            // (http://en.wikipedia.org/wiki/WoW64, http://stackoverflow.com/questions/336633/how-to-detect-windows-64-bit-platform-with-net)
            bool isWow64 = false;
            try
            {
                isWow64 = CheckIsWow64();
            }
            catch (Exception)
            {
                // no think about error
            }

            if (!isWow64)
            {
                return CProcessor_x86;
            }
            return CProcessor_x64;
        }


        /// <summary>
        /// Tries to connect to the server and checks for available updates.
        /// </summary>
        /// <param name="checkAvailability">True if latest minor should be checked for availability. False if availability check should be skipped.</param>
        /// <returns>Available update information. Null when there is no update available.</returns>
        /// <exception cref="ApplicationException">Throws an exception when update was not possible to check in given time.</exception>
        public UpdateInfo CheckForUpdate(bool checkAvailability)
        {
            return CheckForUpdateAndGetInfo(checkAvailability);
        }

        /// <summary>
        /// Tries to connect to the server and checks for available updates.
        /// </summary>
        /// <param name="checkAvailability">True if latest minor should be checked for availability. False if availability check should be skipped.</param>
        /// <returns>Available update information. Null when there is no update available.</returns>
        /// <exception cref="ApplicationException">Throws an exception when update was not possible to check in given time.</exception>
        public UpdateInfo CheckForUpdateAndGetInfo(bool checkAvailability)
        {
            UpdateInfo updateInfo = new UpdateInfo();
            _checkAvailabilityForVersion = checkAvailability;
            // Subscribed per call and removed in finally so repeated checks do not stack handlers.
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            _updateController.UpdateFound += new UpdateFoundEventHandler(UpdateController_UpdateFound);
            try
            {
                // A false result becomes an ApplicationException, so the caller gets no partial
                // result.
                if (!CheckForUpdate(10000))
                    throw new ApplicationException("Timeout checking for update!");
                // IsGeneralUpdate needs an exact, case-sensitive match of the whole CustomData,
                // while UpdateController_UpdateFound only tests for a substring.
                // "GeneralUpdate;LimitedAvailability" would be neither general nor selectable.
                // SimpleSummary and CustomData must be non-null here, because the UpdateInfo
                // constructor rejects null.
                if (_updateController.CurrentUpdate != null)
                    updateInfo = new UpdateInfo(_updateController.CurrentUpdate.Version
                        , _updateController.CurrentUpdate.SimpleSummary
                        , _updateController.CurrentUpdate.CustomData
                        , _updateController.CurrentUpdate.CustomData == _cGeneralUpdate);
                // When CurrentUpdate is null, the parameterless UpdateInfo is returned, with
                // Installed false and Version null.
                return updateInfo;
            }
            catch (DownloadException ex)
            {
                // HACK: We consider missing update.info as "no update available".
                // Returned exception is e.InnerEx is WebEx -or- e.InnerEx.InnerEx is WebEx (inside of task)
                if (ex.InnerException != null && (ex.InnerException is WebException) == true && ex.InnerException.Message.Contains("404"))
                    return updateInfo;   // Return empty UpdateInfo instance (updates are only unavailable, no error message needed)
                // Only a direct inner WebException with "404" in its message counts as no update.
                // Everything else reaches the caller.
                throw; // Re-throw any other exception
            }
            finally
            {
                _updateController.UpdateFound -= new UpdateFoundEventHandler(UpdateController_UpdateFound);
            }
        }

        private bool CheckForUpdate(int timeOut)
        {
            // Starts an async call to CheckForUpdate using a BackgroundWorker object.
            // Usually the UpdateService blocks application by including Application.DoEvents() onto application's window queue
            // but it uses some C# Native Dll method wrappers that don't call this method, so application's window might be blocked
            // while the UpdateService is waiting for the DLL method to timeout, all without allowing the window to be repainted.
            AutoResetEvent handle = new AutoResetEvent(false);
            BackgroundWorker background = new BackgroundWorker();
            background.DoWork += new DoWorkEventHandler(Worker_DoWork);
            // For this arch to be efficient, the UI must keep waiting without include the Application.DoEvent()
            // that usually UpdateService includes (this causes a recursive call) and also network math must be done before.
            _workerException = null;
            background.RunWorkerAsync(handle);
            // Returns false when the worker has not signalled within timeOut milliseconds (10000
            // when called from CheckForUpdateAndGetInfo). Nothing cancels the worker, so the check
            // may still finish after this returns.
            bool signalled = handle.WaitOne(timeOut, false);
            if (signalled && _workerException != null)
                ExceptionDispatchInfo.Capture(_workerException).Throw();
            return signalled;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Any exception that leaves this method is caught by
        /// BackgroundWorker and handed to RunWorkerCompleted, not to the thread blocked in WaitOne
        /// in CheckForUpdate(int).
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the async operation handle to be signalled
            AutoResetEvent handle = e.Argument as AutoResetEvent;

            try
            {
                // This will timeout using the standard WebRequest timeout of 100 seconds (blocking call, as the Handle var demands it)
                _updateController.CheckForUpdate();
            }
            catch (DownloadException ex)
            {
                // Specific case when the internet is unavailable
                if (ex.InnerException != null && ex.InnerException is WebException && ex.InnerException.InnerException != null
                    && ex.InnerException.InnerException is IOException && ex.InnerException.InnerException.InnerException != null
                    && ex.InnerException.InnerException.InnerException is SocketException)
                {
                    Trace.WriteLine("CheckForUpdate failed - Sockets.SocketException");
                }
                else if (ex.InnerException == null || (ex.InnerException is WebException) == false)
                {
                    _workerException = ex;
                }
            }
            finally
            {
                // Set in finally so the waiting caller is released as soon as the check ends, even
                // when it failed. Without it, every failure would look like a timeout after the
                // full wait.
                handle.Set();
            }
        }

        private void UpdateController_UpdateFound(object sender, UpdateFoundEventArgs e)
        {
            // When availability checking is off, SelectedUpdate is not touched, so the update
            // system keeps its own choice.
            if (_checkAvailabilityForVersion)
            {
                // Find the next minor version (e.g. 3.11) that is not limited and select it.
                UpdateInformation selectedUpdate = null;

                //The _availableUpdates is ordered by Version highest to lowest.
                foreach (UpdateInformation update in e.AvailableUpdates)
                {
                    // An update with null CustomData counts as generally available. The test is a
                    // case-sensitive substring search, so CustomData containing
                    // "LimitedAvailability" anywhere is skipped. Because of the ordering, the
                    // first match is the newest unrestricted version.
                    if (update.CustomData == null ||
                        (update.CustomData != null && !update.CustomData.Contains(UpdateEngine._cLimitedAvailability)))
                    {
                        selectedUpdate = update;
                        break;
                    }
                }

                // Else, this variable will continue being null and will make the UpdateForm not (Auto) present itself and download the new minor.
                e.SelectedUpdate = selectedUpdate;
            }
        }

        /// <summary>
        /// Reads under HKEY_LOCAL_MACHINE and returns null when the key or the value is missing.
        /// The cast throws InvalidCastException if the value is stored as a non-string type such as
        /// a DWORD. A 32-bit process on 64-bit Windows is redirected to the 32-bit registry view.
        /// </summary>
        private static string ReadStringValueFromRegistry(string registryKeyName, string registryValueName)
        {
            if (registryKeyName == null) throw new System.ArgumentNullException("registryKeyName");
            if (registryValueName == null) throw new System.ArgumentNullException("registryValueName");

            string registryValue = null;
            RegistryKey software = Registry.LocalMachine;
            RegistryKey registryKey = software.OpenSubKey(registryKeyName);
            try
            {
                if (registryKey == null)
                    return registryValue; // Initial installation.

                registryValue = (string)registryKey.GetValue(registryValueName);
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                    software.Close();
                }
            }
            return registryValue;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the current deployment version evaluating the registryKeyVersion.
        /// </summary>
        /// <param name="registryKeyVersion">Registry key with update version number. (Normally equal to updateServerUri in SKOpsConfig.xml).</param>
        /// <returns>Current product version.</returns>
        public static string GetDeploymentVersion(string registryKeyVersion)
        {
            return ReadDeploymentVersionFromRegistry(registryKeyVersion);
        }

        private static string ReadDeploymentVersionFromRegistry(string registryKeyName)
        {
            return ReadStringValueFromRegistry(registryKeyName, _cKeyDeploymentVersion);
        }

        /// <summary>
        /// Returns full exe path.
        /// </summary>
        /// <returns>The full path to the exe - not the namespace but the assembly full path on local machine</returns>
        private static String GetExePath()
        {
            string exePath = Application.ExecutablePath;
            // For example, C:\Apps\Tool\Tool.exe gives C:\Apps\Tool, with no trailing backslash.
            int nameIndex = exePath.LastIndexOf("\\");
            if (nameIndex != -1)
            {
                return exePath.Remove(nameIndex);
            }
            return null;
        }
        #region DownloadUpdate()
        /// <summary>
        /// Downloads all available updates using an UpdateForm.
        /// </summary>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public void DownloadUpdate(string formCaptionText, string dlgHeaderText)
        {
            DownloadUpdate(null, new SoftwareUpdateResources(formCaptionText, dlgHeaderText));
        }

        /// <summary>
        /// Downloads all available updates using an UpdateForm.
        /// </summary>
        /// <param name="owner">An implementation of System.Windows.Forms.IWin32Window that will own this modal dialog box.</param>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public void DownloadUpdate(IWin32Window owner, string formCaptionText, string dlgHeaderText)
        {
            DownloadUpdate(owner, new SoftwareUpdateResources(formCaptionText, dlgHeaderText));
        }

        /// <summary>
        /// Downloads all available updates using an UpdateForm.
        /// </summary>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public void DownloadUpdate(SoftwareUpdateResources resources)
        {
            DownloadUpdate(null, resources);
        }

        /// <summary>
        /// Downloads all available updates using an UpdateForm.
        /// </summary>
        /// <param name="owner">An implementation of System.Windows.Forms.IWin32Window that will own this modal dialog box.</param>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public void DownloadUpdate(IWin32Window owner, SoftwareUpdateResources resources)
        {
            // The form is disposed as soon as the modal dialog closes. A null owner lets Windows
            // Forms use the active window as owner.
            using (SoftwareUpdateForm form = new SoftwareUpdateForm(_updateController, resources))
            {
                form.ShowDialog(owner);
            }
        }
        #endregion
        #region DownloadAndApplyUpdate()
        /// <summary>
        /// Downloads all available updates and applies them after download using an UpdateForm.
        /// </summary>
        /// <param name="owner">An implementation of System.Windows.Forms.IWin32Window that will own this modal dialog box.</param>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        /// <param name="forceUpdate">A boolean value that determines if
        /// the user can stop the update or not</param>
        public void DownloadAndApplyUpdate(IWin32Window owner, string formCaptionText, string dlgHeaderText, bool forceUpdate)
        {
            DownloadAndApplyUpdate(owner, new SoftwareUpdateResources(formCaptionText, dlgHeaderText), forceUpdate);
        }

        /// <summary>
        /// Downloads all available updates and applies them after download using an UpdateForm.
        /// </summary>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public void DownloadAndApplyUpdate(string formCaptionText, string dlgHeaderText)
        {
            DownloadAndApplyUpdate(null, new SoftwareUpdateResources(formCaptionText, dlgHeaderText), false);
        }

        /// <summary>
        /// Downloads all available updates and applies them after download using an UpdateForm.
        /// </summary>
        /// <param name="owner">An implementation of System.Windows.Forms.IWin32Window that will own this modal dialog box.</param>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public void DownloadAndApplyUpdate(IWin32Window owner, SoftwareUpdateResources resources)
        {
            DownloadAndApplyUpdate(owner, resources, false);
        }

        /// <summary>
        /// Downloads all available updates and applies them after download using an UpdateForm.
        /// </summary>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public void DownloadAndApplyUpdate(SoftwareUpdateResources resources)
        {
            DownloadAndApplyUpdate(null, resources, false);
        }

        /// <summary>
        /// forceUpdate is true only when a caller passes it through the overload with owner and
        /// caption texts. Every other overload passes false.
        /// </summary>
        private void DownloadAndApplyUpdate(IWin32Window owner, SoftwareUpdateResources resources, bool forceUpdate)
        {
            using (SoftwareUpdateForm form = new SoftwareUpdateForm(_updateController, resources, true, forceUpdate))
            {
                form.ShowDialog(owner);
            }
        }
        #endregion
        #region ApplyUpdate()
        /// <summary>
        /// Applies Update using an UpdateReadyForm.
        /// </summary>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public void ApplyUpdate(string formCaptionText, string dlgHeaderText)
        {
            if (_updateController == null) throw new InvalidOperationException("Update controller must be defined.");
            ApplyUpdate(new SoftwareUpdateResources(formCaptionText, dlgHeaderText));
        }

        /// <summary>
        /// Applies Update using an UpdateReadyForm.
        /// </summary>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public void ApplyUpdate(SoftwareUpdateResources resources)
        {
            if (resources == null) throw new ArgumentNullException("resources");
            if (_updateController == null) throw new InvalidOperationException("Update controller must be defined.");

            // Tries the update service first and retries with UAC on any exception. The
            // ElevationType chosen here stays on the controller after this call, replacing
            // whatever the constructor set.
            try
            {
                _updateController.ElevationType = UpdateElevationType.UpdateService;
                _updateController.ApplyUpdate(ApplyUpdateOptions.CloseApplication);
            }
            catch (Exception)
            {
                // Only an UpdateException from the UAC retry is shown to the user. Any other
                // exception from the retry propagates to the caller.
                try
                {
                    _updateController.ElevationType = UpdateElevationType.WindowsUac;
                    _updateController.ApplyUpdate(ApplyUpdateOptions.CloseApplication);
                }
                catch (UpdateException)
                {
                    // When there is no(Service present + No UAC) or user cancels UAC -> Show message
                    string dialogMsgUpdateSWApplyUpdateFailed = Resources.UpdateSWApplyUpdateFailed;
                    // Check if the dialog message is null or empty besides check if the applying update succeeded
                    if (!String.IsNullOrEmpty(resources.DialogMsgUpdateSWApplyUpdateFailed))
                    {
                        dialogMsgUpdateSWApplyUpdateFailed = resources.DialogMsgUpdateSWApplyUpdateFailed;
                    }

                    // Show message with sp. Error text
                    MessageBox.Show(dialogMsgUpdateSWApplyUpdateFailed, resources.DialogHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
        #region GetPkToken()
        /// <summary>
        /// Returns the public key information for a specific application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <returns></returns>
        public static string GetPkToken(Guid applicationId)
        {
            // Exactly four application IDs are known, and each maps to a fixed public key in RSA
            // XML form. Any other non-empty ID throws InvalidOperationException.
            if (applicationId.Equals(System.Guid.Empty)) throw new ArgumentOutOfRangeException("applicationId", "No valid GUID.");
            Guid verifyService = new Guid(CTorvoZoVerifyServiceGuid);
            Guid softwareUpdateService = new Guid(CTorvoZoSoftwareUpdateServiceGuid);
            Guid updateLauncher = new Guid(CTorvoZoUpdateLauncherGuid);
            Guid reportViewer = new Guid(CTorvoZoReportViewerGuid);

            // PK token keys - RSA Crypto-Protocoll
            const string cVerifyServicePkToken = "<RSAKeyValue><Modulus>4GMu6mINJ5sD/o9BUYcyHeN3ACKUSPKvywPgD1ybBpdYbBYbdxVQLF6S6FxWsXPieQuEk7dj6q/8/tYWLsAxfR65VAT0lfbio0Ncddu11HFRvQzHixCOGj75zlckgsI5bgbCoBQDNuxr3J7s6qX5cfZPcHYfEJhLmJ/uCZIKeaU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            const string cSoftwareUpdatePkToken = "<RSAKeyValue><Modulus>j8dHvuM1A6yT0pnmCaYqml12iOyk5bRwAkOpr1byeLAeULYHr6etotstt9SRS7G0PA4vKRh5lfJ4a68QhUwtbE5C38jRUkqS9dYgsaibbMifKkLfYqSX8+8p68ss85oK8H7I4Z6GBeLSwuqJbId33hR7mBPfWX7SRNqGDlyJSN8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            const string cUpdateLauncherPkToken = "<RSAKeyValue><Modulus>pIPHktkZn/0wr9QNkxZuUo9VaZqoy1E7gHwSk4yhV/c4pUBeBb6SY9VWVZ1QQbexLg+TydB1Uh9VtHlmihnFWzoX3k8dfZg0o4lS/XQ7zNLv7fPVX9CPVOCDUpK/INxe0TxMX8Ei+8VNKffbJVXs3DPAc65wB/uru4STMZRP7/E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            const string cReportViewerPkToken = "<RSAKeyValue><Modulus>vo6mgbKKF9PLx/CwdKdaI2uCZZ6XG9xnCurf9JTsQupnjMEjjXSZ3N5+xT3otFD9JNmfKupQktnMTu7GqGsYEKnZGYl7Kidj9YGWuaxb7ife9w9VCWsYetsQPLAJ/kigekuGnw1E1Ykk0DJLE5pg6g2ivtszaZrvXIyKemV8l0E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

            if (applicationId.Equals(verifyService))
            {
                return cVerifyServicePkToken;
            }
            if (applicationId.Equals(softwareUpdateService))
            {
                return cSoftwareUpdatePkToken;
            }
            if (applicationId.Equals(updateLauncher))
            {
                return cUpdateLauncherPkToken;
            }
            if (applicationId.Equals(reportViewer))
            {
                return cReportViewerPkToken;
            }

            throw new InvalidOperationException("PK token not defined for application ID: {" + applicationId.ToString() + "}");
        }
        #endregion
        #region IsUACEnabled()
        /// <summary>
        /// Checks if user account control (UAC) is enabled.
        /// </summary>
        /// <returns>true if UAC ist enabled</returns>
        public static bool IsUACEnabled()
        {
            // Under .NET 8, Environment.OSVersion reports the real Windows version, so Major is 10
            // on Windows 10 and 11.
            if (Environment.OSVersion.Version.Major >= 6)        // check if OS is at least Windows Vista
            {
                // Registry.GetValue returns null only when the key itself is missing. A missing
                // value under an existing key yields the default 0. The int cast throws if
                // EnableLUA is stored as another type.
                var enabled = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Policies\System", "EnableLUA", 0);
                // missing value or value 0 -> UAC disabled
                if (enabled == null || (int)enabled == 0)
                    return false; // UAC disabled
                else
                    return true; // UAC enabled
            }
            else // UAC is not supported in previous versions
            {
                return false;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets true if installed version changed.
        /// </summary>
        public bool IsFirstRunAfterUpdate
        {
            get
            {
                if (_updateController == null) throw new InvalidOperationException("Update controller must be defined.");
                return _updateController.IsFirstRun;
            }
        }
        #endregion
        #region GetLastUpdateInformation()
        /// <summary>
        /// Gets last update information.
        /// </summary>
        /// <returns></returns>
        public LastUpdate GetLastUpdateInformation()
        {
            if (_updateController == null) throw new InvalidOperationException("Update controller must be defined.");
            return LastUpdate.Convert(_updateController.ReadLastUpdateInformation());
        }
        #endregion
        #region StartUpdateLauncher()
        /// <summary>
        /// Starts update launcher process with given parameters to download and apply update.
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateUri">Update storage location.</param>
        /// <param name="registryKeyVersion">Update Registry key holding the current version number.</param>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public static void StartUpdateLauncher(Guid applicationId, string applicationName, string updateUri, string registryKeyVersion, string formCaptionText, string dlgHeaderText)
        {
            // Unlike the constructors, the launcher overloads always append the processor folder.
            string strProcessorType = UpdateEngine.GetProcessorType();
            if (!string.IsNullOrEmpty(strProcessorType))
            {
                updateUri = Path.Combine(updateUri, strProcessorType);
            }

            // Arguments are positional. The GUID goes first, unquoted, in 8-4-4-4-12 form without
            // braces, followed by the quoted application name, URI, registry key, caption and
            // header. Values are wrapped in quotes without escaping, so none may contain a double
            // quote.
            StringBuilder cmdParams = new StringBuilder();
            cmdParams.Append(applicationId.ToString());
            cmdParams.Append(" \"");
            cmdParams.Append(applicationName);
            cmdParams.Append("\" \"");
            cmdParams.Append(updateUri);
            cmdParams.Append("\" \"");
            cmdParams.Append(registryKeyVersion);
            cmdParams.Append("\" \"");
            cmdParams.Append(formCaptionText);
            cmdParams.Append("\" \"");
            cmdParams.Append(dlgHeaderText);
            cmdParams.Append("\"");

            CreateAndStartProcess(cmdParams);
        }

        /// <summary>
        /// Starts update launcher process with given parameters to download and apply update.
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateUri">Update storage location.</param>
        /// <param name="version">Deployment version.</param>
        /// <param name="formCaptionText">Update dialog caption text</param>
        /// <param name="dlgHeaderText">Caption text in the upper left corner. This text is used if the Dialog is valid.</param>
        public static void StartUpdateLauncher(Guid applicationId, string applicationName, string updateUri, Version version, string formCaptionText, string dlgHeaderText)
        {
            // Check parameter
            if (version == null) throw new ArgumentNullException("version");

            string strProcessorType = UpdateEngine.GetProcessorType();
            if (!string.IsNullOrEmpty(strProcessorType))
            {
                updateUri = Path.Combine(updateUri, strProcessorType);
            }
            StringBuilder cmdParams = new StringBuilder();
            cmdParams.Append(applicationId.ToString());
            cmdParams.Append(" \"");
            cmdParams.Append(applicationName);
            cmdParams.Append("\" \"");
            cmdParams.Append(updateUri);
            // The version goes unquoted after "VI:", for example VI:3.11.2.0. It takes the
            // position the registry-key variant uses for the key.
            cmdParams.Append("\" VI:");
            cmdParams.Append(version.ToString());
            cmdParams.Append(" \"");
            cmdParams.Append(formCaptionText);
            cmdParams.Append("\" \"");
            cmdParams.Append(dlgHeaderText);
            cmdParams.Append("\"");

            CreateAndStartProcess(cmdParams);
        }

        /// <summary>
        /// Starts update launcher process with given parameters to download and apply update.
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateUri">Update storage location.</param>
        /// <param name="registryKeyVersion">Update Registry key holding the current version number.</param>        
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public static void StartUpdateLauncher(Guid applicationId, string applicationName, string updateUri, string registryKeyVersion, SoftwareUpdateResources resources)
        {
            string strProcessorType = UpdateEngine.GetProcessorType();
            if (!string.IsNullOrEmpty(strProcessorType))
            {
                updateUri = Path.Combine(updateUri, strProcessorType);
            }

            StringBuilder cmdParams = new StringBuilder();
            cmdParams.Append(applicationId.ToString());
            cmdParams.Append(" \"");
            cmdParams.Append(applicationName);
            cmdParams.Append("\" \"");
            cmdParams.Append(updateUri);
            cmdParams.Append("\" \"");
            cmdParams.Append(registryKeyVersion);
            cmdParams.Append("\"");
            // Each resource string follows as its own quoted argument, in the order returned by
            // ToStringArray.
            cmdParams.Append(CreateResourceParams(resources));

            CreateAndStartProcess(cmdParams);
        }

        /// <summary>
        /// Starts update launcher process with given parameters to download and apply update.
        /// </summary>
        /// <param name="applicationId">Application GUID.</param>
        /// <param name="applicationName">Application executable name.</param>
        /// <param name="updateUri">Update storage location.</param>
        /// <param name="version">Deployment version.</param>
        /// <param name="resources">Translatable or static properties which are used in the software update process</param>
        public static void StartUpdateLauncher(Guid applicationId, string applicationName, string updateUri, Version version, SoftwareUpdateResources resources)
        {
            // Check parameter
            if (version == null) throw new ArgumentNullException("version");
            if (resources == null) throw new ArgumentNullException("resources");

            string strProcessorType = UpdateEngine.GetProcessorType();
            if (!string.IsNullOrEmpty(strProcessorType))
            {
                updateUri = Path.Combine(updateUri, strProcessorType);
            }
            StringBuilder cmdParams = new StringBuilder();
            cmdParams.Append(applicationId.ToString());
            cmdParams.Append(" \"");
            cmdParams.Append(applicationName);
            cmdParams.Append("\" \"");
            cmdParams.Append(updateUri);
            cmdParams.Append("\" VI:");
            cmdParams.Append(version.ToString());
            cmdParams.Append(CreateResourceParams(resources));

            CreateAndStartProcess(cmdParams);
        }

        private static string CreateResourceParams(SoftwareUpdateResources resources)
        {
            if (resources == null) throw new ArgumentNullException("resources");
            StringBuilder cmdParams = new StringBuilder();
            string[] resourcesArray = resources.ToStringArray();
            foreach (var item in resourcesArray)
            {
                cmdParams.Append(" \"");
                // Null or empty entries still emit "" so later arguments keep their positions.
                if (!string.IsNullOrEmpty(item))
                {
                    cmdParams.Append(item);
                }
                cmdParams.Append("\"");
            }
            return cmdParams.ToString();
        }

        private static void CreateAndStartProcess(StringBuilder cmdParams)
        {
            // With UseShellExecute true, WorkingDirectory is where the shell looks for the
            // launcher, so TorvoZo.UpdateLauncher.exe must sit beside the running executable. The
            // process is started and not waited on.
            var psi = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = UpdateEngine.GetExePath(),
                FileName = "TorvoZo.UpdateLauncher.exe",
                Arguments = cmdParams.ToString()
            };
            Process.Start(psi);
        }
        #endregion
        #region CheckIsWow64(), x64-Properties()
		static bool CheckIsWow64()
        {
            return Environment.Is64BitOperatingSystem;
        }
        #endregion
        #endregion

        #region Dispose-Functionality
        /// <summary>
        /// Dispose for usage in using clause
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Guard help pattern.
        // code based on http://www.codeproject.com/csharp/tutorialondispose.asp
        private bool disposed; // Guard: whether Dispose has been called.

        /// <summary>
        /// disposing = true -> Dispose of resources held by this instance
        /// disposing = false -> Inside the garbage collector: Free unmanaged resources
        /// Guard accesses the member fields.
        /// </summary>
        /// <param name="disposing">True if resources should be freed</param>
        protected virtual void Dispose(bool disposing)
        {
            // The controller is disposed at most once, and only on the Dispose() path. The
            // finalizer path frees nothing, because this class holds no unmanaged resources
            // itself.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (_updateController != null)
                    {
                        // Free other state (managed objects).
                        _updateController.Dispose();
                        // After disposal, ApplyUpdate, IsFirstRunAfterUpdate and
                        // GetLastUpdateInformation throw InvalidOperationException.
                        _updateController = null;
                    }
                } // ---if (disposing)
            } // if (!disposed)
            disposed = true;
        } // ---Dispose(bool disposing)  

        /// <summary>
        /// C# finalizer
        /// </summary>
        ~UpdateEngine()
        {
            // Call Dispose(false}. Dispose handles cleanup, again.
            Dispose(false);
        }
        #endregion
    }
    #region UpdateInfo class
    /// <summary>
    /// Holds basic version data
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// Creates an new UpdateInfo
        /// </summary>
        /// <param name="version">Update version.</param>
        /// <param name="description">Update description text.</param>
        /// <param name="customData">The path to the specific folder on the filestore/web server that contains SKOps.exe.</param>
        /// <param name="isGeneralUpdate">Is this update a general update or not</param>
        public UpdateInfo(Version version, string description, string customData, bool isGeneralUpdate)
        {
            // All three references must be non-null. Within this file, CustomData is compared with
            // "GeneralUpdate" and searched for "LimitedAvailability".
            if (version == null) throw new ArgumentNullException("version");
            if (description == null) throw new ArgumentNullException("description");
            if (customData == null) throw new ArgumentNullException("customData");

            // Installed is true only through this constructor. The parameterless one stands for
            // "no update found".
            _installed = true;
            _version = version;
            _description = description;
            _customData = customData;
            _isGeneralUpdate = isGeneralUpdate;
        }

        /// <summary>
        /// Creates an isEmpty UpdateInfo.
        /// </summary>
        public UpdateInfo()
        {
            _installed = false;
        }

        #region private Variables
        private bool _installed;
        private Version _version;
        private string _description;
        private string _customData;
        private bool _isGeneralUpdate;
        #endregion

        #region public Properties
        /// <summary>
        /// Gets whether Software Update is installed.
        /// </summary>
        public bool Installed
        {
            get { return _installed; }
        }

        /// <summary>
        /// Gets Update version.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Gets update description text.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets path to SKOps.exe.
        /// </summary>
        public string CustomData
        {
            get { return _customData; }
        }

        /// <summary>
        /// Gets whether update is a general update or not.
        /// </summary>
        public bool IsGeneralUpdate
        {
            get { return _isGeneralUpdate; }
        }
        #endregion
    }
    #endregion
}
