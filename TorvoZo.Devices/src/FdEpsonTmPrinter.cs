/*
 * Drives a receipt printer over a serial port as an IFiscalDevice: each receipt operation asks the
 * current FiscalDeviceFormatter for text lines and streams them through WriteLines, which writes
 * each line followed by a line feed. Install must run first: it stores the configuration whose
 * Currency the Add methods read, opens the port, sends three query commands and picks the
 * formatter from the first reply byte. It then reprints lines saved by an earlier failed Dispose
 * before printing the opening lines. Dispose prints the closing lines and, if that fails, saves
 * them to a file under the common application data folder so the next Install can print them. A
 * failed line write falls back to a modal retry/cancel dialog whose language follows the thread's
 * UI culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

using TorvoZo.FiscalDevices;

using System.Runtime.Serialization;

namespace TorvoZo.Devices
{
    /// <summary>
    /// Most operations report failure as Result(false) or a false state rather than throwing;
    /// GetPrinterModel and Connect let exceptions reach the caller.
    /// </summary>
    public class FdEpsonTmPrinter : IFiscalDevice, IDisposable
    {
        /// <summary>
        /// Control bytes from which the command arrays are built; LF also ends every printed line
        /// in WriteLine.
        /// </summary>
        private const byte LF = 0x0A;
        private const byte ESC = 0x1B;
        private const byte GS = 0x1D;

        /// <summary>
        /// Set only by Install. The Add methods read its Currency, so calling them before Install
        /// throws inside their try and they return Result(false).
        /// </summary>
        private FiscalDeviceConfiguration _fdConfiguration;

        /// <summary>
        /// Taken only by GetPrinterModel, so that its command and the read of its reply stay
        /// paired.
        /// </summary>
        private object _synchronizer = new object();
        /// <summary>
        /// Starts as an unconfigured port; Connect and Install close it if it is open and replace
        /// it with a configured instance.
        /// </summary>
        private SerialPort _serialPort = new SerialPort();
        /// <summary>
        /// One-byte buffer that WriteLine sends after each line's text.
        /// </summary>
        private byte[] lf = new byte[] { LF };
        private byte[] ss = new byte[] { ESC, 0x76 }; // 27,118
        /// <summary>
        /// Each query is sent with WriteCommand and its reply read with ReadResult; Install keeps
        /// only the first byte of each reply.
        /// </summary>
        private byte[] Cmd_GetPrinterModel = new byte[] { GS, 0x49, 1 };          //29,73,1
        private byte[] Cmd_GetPrinterType = new byte[] { GS, 0x49, 2 };           //29,73,2
        private byte[] Cmd_GetFirmwareVersionId = new byte[] { GS, 0x49, 3 };      //29,73,3
        private byte[] Cmd_GetPaperSensorStatus = new byte[] { GS, 0x72, 1 };  //29,114,1
        /// <summary>
        /// Install sends the small-font command only when the model reply byte is 32.
        /// </summary>
        private byte[] Cmd_SetFontSizeNormal = new byte[] { ESC, 0x4D, 0x30 }; //27,77,48
        private byte[] Cmd_SetFontSizeSmall = new byte[] { ESC, 0x4D, 0x31 };  //27,77,49

        /// <summary>
        /// Default formatter until Install chooses one from the model byte; the Formatter property
        /// lets callers replace it, and every receipt operation uses whichever instance is current
        /// at call time.
        /// </summary>
        private FiscalDeviceFormatter formatter = new JournalPrinterFiscalDeviceFormatterSmall();
        public FiscalDeviceFormatter Formatter
        {
            get
            {
                return this.formatter;
            }
            set
            {
                this.formatter = value;
            }
        }

        public FdEpsonTmPrinter()
        {
            // Only fixes the folder that StoreLines and RestoreLines share for lines.tmp; no port
            // is opened here.
            _applicationDataDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Torvozo\FdEpsonTmPrinter");
        }

        /// <summary>
        /// Formats the discount and sends the formatted lines to the printer.
        /// </summary>
        public Result AddDiscount(Discount discount)
        {
            // Like the other receipt operations, any exception from formatting or writing becomes
            // Result(false); a line that cannot be printed makes WriteLines return false, which is
            // passed straight through.
            try
            {
                List<string> lines = formatter.FormatDiscount(discount, _fdConfiguration.Currency);

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public Result AddItem(Item item)
        {
            try
            {
                List<string> lines = formatter.FormatItem(item, _fdConfiguration.Currency);

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public Result AddPayment(Payment payment)
        {
            try
            {
                List<string> lines = formatter.FormatPayment(payment, _fdConfiguration.Currency);

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public FiscalDeviceCapabilities Capabilities
        {
            get
            {
                // Returns a new instance with the same fixed flags on every read.
                return new FiscalDeviceCapabilities(true, true, false);
            }
        }

        public Result CloseTransaction()
        {
            try
            {
                List<string> lines = formatter.FormatCloseTransaction();

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public string GetPrinterModel()
        {
            string printermodel = string.Empty;
            // Unlike Install, this throws when the write times out. The whole reply is decoded as
            // ASCII, and an empty or failed read yields an empty string.
            lock (_synchronizer)
            {
                if (!WriteCommand(Cmd_GetPrinterModel))
                {
                    throw new Exception("write error");
                }

                var response = ReadResult();

                if (response.Length != 0)
                {
                    printermodel = System.Text.Encoding.ASCII.GetString(response);
                }
            }
            return printermodel;
        }

        public StateInfo DeviceState
        {
            get
            {
                // Probes the link by sending the firmware-version query: the state is Ok only if
                // the write succeeds and at least one byte comes back within the read timeout. The
                // content of the reply is not checked.
                try
                {
                    bool state = true;

                    if (!WriteCommand(Cmd_GetFirmwareVersionId))
                    {
                        state = false;
                    }
                    else
                    {
                        var response = ReadResult();
                        if (response.Length == 0)
                            state = false;
                    }

                    if (state)
                    {
                        return new StateInfo(true, TorvoZoErrorCode.Ok, "");                        
                    }
                    else
                    {
                        return new StateInfo(false, TorvoZoErrorCode.CommunicationError, "");
                    }

                }
                catch
                {
                    return new StateInfo(false, TorvoZoErrorCode.CommunicationError, "");
                }
            }
        }

        public event EventHandler<System.EventArgs> DeviceStateChanged;

        public Result EndOfDay()
        {
            try
            {
                List<string> lines = formatter.FormatEndOfDay();

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public event EventHandler<ErrorClearedEventArgs> ErrorCleared;

        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        public void Connect(string comPort)
        {
            // Uses the same line settings as Install but shorter timeouts of 2500 ms for reads and
            // 1000 ms for writes. Neither the configuration nor the formatter is set here, and
            // errors from Open propagate to the caller.
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            _serialPort = new SerialPort(comPort);

            _serialPort.BaudRate = 9600;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.DtrEnable = true;
            _serialPort.RtsEnable = true;
            _serialPort.ReadTimeout = 2500;
            _serialPort.WriteTimeout = 1000;
            // RTS and XOn/XOff flow control let the printer pause the sender; a pause longer than
            // WriteTimeout makes Write throw TimeoutException, which WriteCommand and WriteLine
            // handle.
            _serialPort.Handshake = Handshake.RequestToSendXOnXOff;

            _serialPort.Open();
        }

        public void Close()
        {
            // Closes the port without printing the closing lines; Dispose is the method that
            // prints them.
            _serialPort.Close();
        }

        public Result Install(FiscalDeviceConfiguration configuration)
      {
         // Order matters here. The port must be open before the three queries, and the formatter
         // must be chosen before RestoreLines and FormatOpen so that saved and opening lines use
         // it. A failed query returns Result(false) with the new configuration already stored and
         // the previous formatter still in place.
         try
         {
            if (_serialPort.IsOpen)
            {
               _serialPort.Close();
            }

            _fdConfiguration = configuration;

            _serialPort = new SerialPort(configuration.CommunicationChannel);

            _serialPort.BaudRate = 9600;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.DtrEnable = true;
            _serialPort.RtsEnable = true;
            // ReadResult waits at most this read timeout for each reply, so a silent printer makes
            // each of the three queries fail after 5000 ms.
            _serialPort.ReadTimeout = 5000;
            _serialPort.WriteTimeout = 5000;
            _serialPort.Handshake = Handshake.RequestToSendXOnXOff;

            _serialPort.Open();

            if (!WriteCommand(Cmd_GetPrinterModel))
            {
               return new Result(false);
            }

            byte[] response = ReadResult();
            if (response.Length == 0)
            {
               return new Result(false);
            }
            // Only the first byte of the model reply is kept; it is compared with 32 below to
            // choose the formatter.
            int printerModel = response[0];



            if (!WriteCommand(Cmd_GetPrinterType))
            {
               return new Result(false);
            }

            response = ReadResult();
            if (response.Length == 0)
            {
               return new Result(false);
            }
            int printerType = response[0];

            if (!WriteCommand(Cmd_GetFirmwareVersionId))
            {
               return new Result(false);
            }

            response = ReadResult();
            if (response.Length == 0)
            {
               return new Result(false);
            }
            int firmwareVersion = response[0];

            // A model byte of 32 switches the printer to the small font and uses the small
            // formatter; any other value uses the standard formatter and sends no font command.
            if (printerModel == 32)
            {
               // Set font size to small and use the JournalPrinterFiscalDeviceFormatterSmall
               if (!WriteCommand(Cmd_SetFontSizeSmall))
               {
                  return new Result(false);
               }

               formatter = new JournalPrinterFiscalDeviceFormatterSmall();
            }
            else
            {
               formatter = new JournalPrinterFiscalDeviceFormatter();
            }

            // Saved lines from a failed Dispose are printed before this session's opening lines,
            // so they come out in the order they were produced. Install reports success whatever
            // the printing of the opening lines returns.
            RestoreLines();

            List<string> lines = formatter.FormatOpen(configuration);

            WriteLines(lines);

            return new Result(true);
         }
         catch
         {
            return new Result(false);
         }
      }

      void _serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }

        void _serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        private byte[] ReadResult()
        {
            // Performs one Read of up to 256 bytes and returns exactly the bytes received; a
            // 1-byte reply gives a 1-element array. A timeout or any other read error gives an
            // empty array, which every caller treats as no answer.
            byte[] result = new byte[0];
            try
            {
                byte[] buffer = new byte[256];
                int length = _serialPort.Read(buffer, 0, 256);
                result = new byte[length];
                Array.Copy(buffer, result, length);
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Writes the specified bytes to the printer.
        /// </summary>
        /// <param name="command">The command to write.</param>
        /// <returns>True if the command has been written completely, else false.</returns>
        private bool WriteCommand(byte[] command)
        {
            // Opens the port on demand. Only a timeout is caught, which closes the port and
            // returns false; other errors, such as a port that cannot be opened, propagate to the
            // caller's catch.
            try
            {
                if (!_serialPort.IsOpen)
                {
                    _serialPort.Open();
                }
                _serialPort.Write(command, 0, command.Length);
            }
            catch (TimeoutException)
            {
                _serialPort.Close();
                return false;
            }

            return true;
        }

        public event EventHandler<IrregularityDetectedEventArgs> IrregularityDetected;

        public event EventHandler<JournalizeEventArgs> Journalize;

        public string Name
        {
            get { return "TorvoZo.Devices.FdEpsonTmPrinter"; }
        }

        public void Notify(int notificationId)
        {
        }

        public Result OpenTransaction(TransactionData transactionData)
        {
            try
            {
                List<string> lines = formatter.FormatOpenTransaction(transactionData);

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        public void SetDisplayLanguage(CultureInfo cultureInfo)
        {
            try
            {
                // Changes only the calling thread's cultures; WriteLine picks its dialog language
                // from the UI culture of the thread it runs on.
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }
            catch
            {
            }
        }

        public string ShortName
        {
            get { return "FDS"; }
        }

        public void StartServiceDialog(IntPtr windowHandle, ServiceLevel serviceLevel)
        {
            try
            {
                // Shows a message box and sends nothing to the printer.
                MessageBox.Show("No service dialog available!");
            }
            catch
            {
            }
        }

        public event EventHandler<TraceEventArgs> Trace;

        public Result VoidTransaction()
        {
            try
            {
                List<string> lines = formatter.FormatVoidTransaction();

                return new Result(WriteLines(lines));
            }
            catch
            {
                return new Result(false);
            }
        }

        /// <summary>
        /// Sends the text using the port's encoding, then a single LF. On any failure the port is
        /// closed and a modal dialog is shown until the user chooses.
        /// </summary>
        public bool WriteLine(string line)
        {
            try
            {
                if (!_serialPort.IsOpen)
                {
                    _serialPort.Open();
                }

                _serialPort.Write(line);

                _serialPort.Write(lf, 0, 1);
            }
            catch
            {
                _serialPort.Close();

                string title = @"Fiscal Device Print Error";
                string message = @"Error printing line on fiscal printer";

                // The two-letter code of the thread's UI culture picks the text: it gives Italian,
                // de gives German, and any other code keeps English.
                switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "it":
                        message = @"Errore riga di stampa sulla stampante fiscale";
                        title = @"Errore di stampa sulla stampante fiscale";
                        break;
                    case "de":
                        message = @"Fehler beim Drucken einer Zeile auf den Fiskaldrucker";
                        title = @"Fiskaldrucker Fehler";
                        break;
                    default:
                        break;
                }

                // Each Retry reopens the port if needed and resends the whole line, so a line
                // partly written before the failure may be printed twice. Cancel returns false,
                // and the loop has no limit on retries.
                while (true)
                {
                    if (MessageBox.Show(message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) != DialogResult.Retry)
                    {
                        return false;
                    }
                    try
                    {
                        if (!_serialPort.IsOpen)
                        {
                            _serialPort.Open();
                        }

                        _serialPort.Write(line);

                        _serialPort.Write(lf, 0, 1);

                        return true;
                    }
                    catch
                    {
                        _serialPort.Close();
                    }
                }
            }

            return true;
        }

        bool WriteLines(List<string> lines)
        {
            // Refuses to print unless the port is already open, unlike WriteLine, which opens it
            // on demand.
            try
            {
                if (!_serialPort.IsOpen)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // Stops at the first line that fails, so earlier lines are already printed and the
            // rest are dropped; an empty list returns true.
            foreach (var line in lines)
            {
                if (!WriteLine(line))
                {
                    return false;
                }
            }
            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // If printing fails partway, the whole list is saved, so RestoreLines will also
                // reprint the lines that were already printed.
                List<string> lines = formatter.FormatClose();

                if (!WriteLines(lines))
                {
                    StoreLines(lines);
                }

                // All errors are swallowed here, so Dispose never throws.
                _serialPort.Close();
            }
            catch
            {
            }
        }

        void StoreLines(List<string> lines)
        {
            try
            {
                // The file is created with an access rule giving the current Windows user full
                // control, then reopened to write the data.
                if (!Directory.Exists(_applicationDataDir))
                {
                    Directory.CreateDirectory(_applicationDataDir);
                }

                string filePath = Path.Combine(_applicationDataDir, @"lines.tmp");

                FileSecurity fileSecurity = new FileSecurity();

                using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
                {
                    fileSecurity.AddAccessRule(new FileSystemAccessRule(currentIdentity.User, FileSystemRights.FullControl, AccessControlType.Allow));
                }

                // FileMode.Create replaces any file left by an earlier failure, so only the latest
                // closing lines are kept.
                FileStream fileStream = new FileStream(filePath, FileMode.Create, FileSystemRights.FullControl, FileShare.Read, 1024, FileOptions.None, fileSecurity);
                fileStream.Close();

                using (Stream fileStr = File.Open(filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {
                    BinaryWriter writer = new BinaryWriter(fileStr, System.Text.Encoding.UTF8);

                    // The format is an Int32 count followed by each line as a length-prefixed
                    // UTF-8 string, with null written as empty; RestoreLines reads it back in the
                    // same order. Any error is swallowed, and the lines are then lost.
                    writer.Write(lines.Count);
                    foreach (string line in lines)
                    {
                        writer.Write(line ?? string.Empty);
                    }
                    writer.Flush();

                    fileStr.Close();
                }
            }
            catch
            {
            }
        }

        void RestoreLines()
        {
            // Reads the file written by StoreLines. Other exceptions, such as an access error, are
            // not caught here and reach Install's catch.
            string filePath = Path.Combine(_applicationDataDir, @"lines.tmp");

            List<string> lines = null;
            if (File.Exists(filePath))
            {
                using (Stream s = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryReader reader = new BinaryReader(s, System.Text.Encoding.UTF8);

                    try
                    {
                        int count = reader.ReadInt32();
                        // A negative count is treated like a damaged file. A count of 2 followed
                        // by only one string hits EndOfStreamException; in both cases the file is
                        // deleted and nothing is printed.
                        if (count < 0)
                        {
                            throw new SerializationException();
                        }
                        lines = new List<string>();
                        for (int i = 0; i < count; i++)
                        {
                            lines.Add(reader.ReadString());
                        }
                    }
                    catch (Exception ex) when (ex is SerializationException || ex is EndOfStreamException || ex is FormatException)
                    {
                        lines = null;
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
            if (lines != null)
            {
                // The file is deleted only after every line prints; if printing fails it stays,
                // and the next Install tries again.
                if (WriteLines(lines))
                {
                    File.Delete(filePath);
                }
            }
        }

        /// <summary>
        /// Set once in the constructor and shared by StoreLines and RestoreLines.
        /// </summary>
        private string _applicationDataDir;

        #endregion

        #region FDTest-FDEMU Events

        public void FireErrorOccurredEvent()
        {
            // Raises ErrorOccurred with fixed arguments. Like the other Fire methods, it does
            // nothing when no handler is attached.
            if (null != ErrorOccurred)
                ErrorOccurred(this, new ErrorOccurredEventArgs("Error Occured", TorvoZoErrorCode.CommunicationError, false));
        }

        public void FireDeviceStateChangedEvent()
        {
            if (null != DeviceStateChanged)
                DeviceStateChanged(this, new EventArgs());
        }

        public void FireErrorClearedEvent()
        {
            if (null != ErrorCleared)
                ErrorCleared(this, new ErrorClearedEventArgs(TorvoZoErrorCode.CommunicationError, true));
        }

        public void FireIrregularityDetectedEvent()
        {
            if (null != IrregularityDetected)
                IrregularityDetected(this, new IrregularityDetectedEventArgs("Irregularity Detected", TorvoZoIrregularityCode.CreditCardError));
        }

        public void FireJournalizeEvent()
        {
            if (null != Journalize)
                Journalize(this, new JournalizeEventArgs("Journalize Event"));
        }

        public void FireTraceEvent()
        {
            if (null != Trace)
                Trace(this, new TraceEventArgs("Trace", TraceLevel.Info));
        }

        #endregion
    }
}
