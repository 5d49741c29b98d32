/*
 * Keeps reader logs that could not be written through GSale in a static in-memory list, mirrored
 * to an XML file under the GPath folder so that they survive restarts and can be sent later. Init
 * must run first: it creates the folder, reloads any saved file and retries it. AddNew either
 * writes a log directly or queues it, and RetryPending pushes queued logs once the connection is
 * back. Every change to the queue is followed by SavePending, which rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace GuiKDReader
{
    public class ReaderLogManager
    {
        /// <summary>
        /// Shared queue of unsent logs. LoadPending replaces it wholesale, and AddPending and
        /// RetryPending change it.
        /// </summary>
        private static List<GSale.GReaderLog> _pendingRecords = new List<GSale.GReaderLog>();

        private static string SaveFolder
        {
            get { return Path.Combine(UpgradeSupport.GB.GPath, "GUIKDReader"); }
        }

        private static string SaveFilename
        {
            get { return Path.Combine(SaveFolder, "ReaderLog.xml"); }
        }

        /// <summary>
        /// Returns false when the folder cannot be created or an existing file cannot be
        /// deserialized; in both cases the error is logged and no retry is attempted. A missing
        /// file is not an error.
        /// </summary>
        public static bool Init()
        {
            try
            {
                Directory.CreateDirectory(SaveFolder);
            }
            catch (Exception ex)
            {
                UpgradeSupport.GB.Error.InitWithStringAndLog(GBasicCS.TraceLevel.tlError, ex.Message, "ReaderLogManager", "Init", SaveFolder, "");
                return false;
            }

            if (File.Exists(SaveFilename))
            {
                try
                {
                    LoadPending();
                }
                catch (Exception ex)
                {
                    GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error loading <{0}> : {1}", SaveFilename, ex);
                    UpgradeSupport.GB.Error.InitWithStringAndLog(GBasicCS.TraceLevel.tlError, ex.Message, "ReaderLogManager", "Init", SaveFilename, "");
                    return false;
                }

                RetryPending();
            }

            return true;
        }

        private static void AddPending(GSale.GReaderLog readerLog)
        {
            _pendingRecords.Add(readerLog);
            // Persisting at once keeps a record queued just before an exit from being lost.
            SavePending();
        }

        private static void SavePending()
        {
            GGlobal.WriteTrace(GBasicCS.TraceLevel.tlDebug, "SavePending records count={0}", _pendingRecords.Count);

            try
            {
                // An empty queue deletes the file rather than writing an empty list, so Init skips
                // loading when nothing is pending.
                if (_pendingRecords.Count == 0)
                {
                    File.Delete(SaveFilename);
                }
                else
                {
                    var xmlSerializer = new XmlSerializer(typeof(List<GSale.GReaderLog>));
                    // FileMode.Create truncates any previous file, so the file always mirrors the
                    // full current list.
                    var fs = new FileStream(SaveFilename, FileMode.Create);
                    xmlSerializer.Serialize(fs, _pendingRecords);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Save failures are shown to the user but not rethrown, and the in-memory queue
                // stays intact.
                GGlobal.ShowError("Error saving pending records to {0} : {1}", SaveFilename, ex.Message);
            }
        }

        private static void LoadPending()
        {
            _pendingRecords = new List<GSale.GReaderLog>();

            if (File.Exists(SaveFilename))
            {
                var fs = new FileStream(SaveFilename, FileMode.Open);
                var xmlSerializer = new XmlSerializer(typeof(List<GSale.GReaderLog>));

                var data = (List<GSale.GReaderLog>)xmlSerializer.Deserialize(fs);
                fs.Close();

                // A null result keeps the fresh empty list assigned above, so _pendingRecords is
                // never null after loading.
                if (data != null)
                {
                    _pendingRecords = data;
                }
            }
        }

        public static void AddNew(GSale.GReaderLog readerLog)
        {
            if (!GGlobal.IsGSaleConnected)
            {
                AddPending(readerLog);
            }
            else
            {
                // A failed write is queued only if the connection dropped meanwhile. If GSale is
                // still connected, the failure is treated as a rejected record: it is traced and
                // not kept.
                if (!readerLog.AddNew(true))
                {
                    if (!GGlobal.IsGSaleConnected)
                    {
                        AddPending(readerLog);
                        GGlobal.TraceGSaleConnectionStatus();
                    }
                    else
                    {
                        GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Cannot save reader log : " + UpgradeSupport.GB.Error);
                    }
                }
            }
        }

        public static void RetryPending()
        {
            if (GGlobal.IsGSaleConnected && (_pendingRecords.Count > 0))
            {
                var initialCount = _pendingRecords.Count;

                // Iterates over a snapshot because records are removed from the list inside the
                // loop.
                var pendingRecords = _pendingRecords.ToArray();
                foreach (var readerLog in pendingRecords)
                {
                    if (readerLog.AddNew(true))
                    {
                        _pendingRecords.Remove(readerLog);
                    }
                    else if (!GGlobal.IsGSaleConnected)
                    {
                        // On a lost connection the loop stops at once, and the current and later
                        // records stay queued for the next call.
                        GGlobal.TraceGSaleConnectionStatus();
                        break;
                    }
                    else
                    {
                        // The connection is still up, so the failure is not a connectivity
                        // problem: the record is dropped and the error traced.
                        _pendingRecords.Remove(readerLog);
                        GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Cannot save reader log : " + UpgradeSupport.GB.Error);
                    }
                }

                var finalRecords = _pendingRecords.Count;
                // Example: 5 pending, 2 written, then the connection drops, giving saved=2
                // remaining=3.
                GGlobal.WriteTrace(GBasicCS.TraceLevel.tlNothing, "RetryPending records saved={0} remaining={1}", initialCount - finalRecords, finalRecords);

                SavePending();
            }
        }
    }
}
