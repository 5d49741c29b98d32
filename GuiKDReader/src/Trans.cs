/*
 * Handles incoming transmission data. It detects a data file either already in the local WorkTrans
 * folder or at the root of a removable drive, copying the latter into WorkTrans and remembering
 * that drive. WaitDriveIsRemoved uses the remembered drive to pause until it is unplugged.
 * ReceiveData closes the database connections, runs the external transmission program to import
 * the data and reconnects afterwards. The remembered drive is static state shared between the
 * detection call and the wait call.
 */
using System;
using System.IO;
using System.Diagnostics;
using GSDControl;

namespace GuiKDReader
{
    public class Trans
    {
        /// <summary>
        /// Root of the removable drive the last file was copied from; IsDataToReceiveRemovable sets
        /// it and WaitDriveIsRemoved reads it.
        /// </summary>
        static string _lastDrive;

        /// <summary>
        /// True only when the WorkTrans file exists and is non-empty. Any IO error is traced and
        /// reported as false.
        /// </summary>
        public static bool IsDataToReceiveWorktrans()
        {
            bool result;

            try
            {
                var drive = System.IO.Path.Combine(UpgradeSupport.GB.GPath, "WorkTrans");
                var file = System.IO.Path.Combine(drive, "#GD.g7data");

                if (System.IO.Directory.Exists(drive) && System.IO.File.Exists(file))
                {
                    var fileInfo = new System.IO.FileInfo(file);

                    result = fileInfo.Length > 0;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error Checking Data To Receive: " + ex.ToString());
                result = false;
            }

            return result;
        }

        public static bool IsDataToReceiveRemovable()
        {
            bool result;

            try
            {
                var drive = System.IO.Path.Combine(UpgradeSupport.GB.GPath, "WorkTrans");
                var file = System.IO.Path.Combine(drive, "#GD.g7data");

                result = false;

                // Only ready removable drives are checked, and only the first one holding a
                // non-empty file is used.
                foreach (var item in System.IO.DriveInfo.GetDrives())
                {
                    if (item.DriveType == System.IO.DriveType.Removable && item.IsReady)
                    {
                        var f1 = System.IO.Path.Combine(item.RootDirectory.FullName, "#GD.g7data");

                        if (System.IO.File.Exists(f1))
                        {
                            var fileInfo = new System.IO.FileInfo(f1);

                            if (fileInfo.Length > 0)
                            {
                                System.IO.Directory.CreateDirectory(drive);
                                // File.Copy does not overwrite, so an existing WorkTrans copy
                                // raises an exception, which the catch turns into false.
                                System.IO.File.Copy(f1, file);

                                _lastDrive = item.RootDirectory.FullName;

                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error Checking Data To Receive (Removable): " + ex.ToString());
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Polls every 500 ms until the remembered drive disappears, timeout seconds pass, or drive
        /// enumeration throws. If no drive was remembered, nothing matches and it returns at once.
        /// Example: a timeout of 5 allows about ten polls.
        /// </summary>
        public static void WaitDriveIsRemoved(int timeout)
        {
            var start = DateTime.Now;

            while (true)
            {
                try
                {
                    bool result = true;
                    foreach (var item in System.IO.DriveInfo.GetDrives())
                    {
                        if (string.Equals(item.RootDirectory.FullName, _lastDrive, StringComparison.OrdinalIgnoreCase))
                        {
                            result = false;
                            break;
                        }
                    }

                    if (result)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception)
                {
                    break;
                }

                DateTime dt = DateTime.Now;
                TimeSpan ts = dt.Subtract(start);
                // The timeout is checked after the sleep, so even a timeout of 0 performs one full
                // poll.
                if (ts.TotalSeconds >= timeout)
                {
                    break;
                }
            }
        }

        public static void ReceiveData()
        {
            // Connections are closed first and reopened afterwards even when launching the program
            // fails, since the catch below only traces.
            DisconnectDatabases();
            GGlobal.WriteTrace(GBasicCS.TraceLevel.tlDebug, "ReceiveData: Start");
            try
            {
                String target = Path.Combine(GBasic.GGBasic.GetExePath(), "GuiTransmission.exe");

                // WaitForExit returns after 30000 ms even if the program is still running, and
                // reconnection then goes ahead.
                Process.Start(target, "Auto:#GD,Recv,Local").WaitForExit(30000);

                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlDebug, "ReceiveData: Done");
            }
            catch (Exception ex)
            {
                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error ReceiveData: " + ex.ToString());
            }
            // A reconnection failure is the only error this method rethrows.
            if (!ReconnectDatabases())
            {
                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error ReceiveData: database reconnection failed");
                throw new InvalidOperationException("ReceiveData: database reconnection failed");
            }
        }

        private static void DisconnectDatabases()
        {
            UpgradeSupport.GD.DisconnectDB();
            UpgradeSupport.GGSDC.DisconnectDB();
            if (GAccessControl.CurrentAccessControl != null)
            {
                GAccessControl.CurrentAccessControl.DisconnectDB();
            }
        }

        /// <summary>
        /// Stops at the first connection that fails, leaving later ones disconnected. ReceiveData
        /// traces a failure and throws.
        /// </summary>
        private static bool ReconnectDatabases()
        {
            if (!UpgradeSupport.GD.ConnectDB())
            {
                return false;
            }
            if (!UpgradeSupport.GGSDC.ConnectDB())
            {
                return false;
            }
            if (GAccessControl.CurrentAccessControl != null
                && !GAccessControl.CurrentAccessControl.ConnectDB())
            {
                return false;
            }

            return true;
        }
    }
}
