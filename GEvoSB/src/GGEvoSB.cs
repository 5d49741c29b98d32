/*
 * Implements a printer driver that feeds cards through the SkiBadge calls, encodes key cards over
 * a KD connection on a COM port, and draws text, picture and barcode fields before each print.
 * Init loads the shared global modules, the GEvoSB.ini settings and the message file, then creates
 * and checks the SkiBadge printer and sets the flag that Dispose uses to destroy it. Edit loops
 * once per card: it picks a feeder, tests it, can encode with retries, lays out the page and
 * prints, and reports progress into the GRequest through UpdateInProcess. The KD link is opened
 * through OpenPort, either as a fresh BLLKDLib or over the kd connection that ConnectAndInitKDGate
 * keeps and reuses. Feeder states are also written to a supervision ini file, and Dispose closes
 * the KD connection and releases the SkiBadge instance.
 */
using System;
using System.Drawing;
using GBasic;
using Microsoft.VisualBasic;

namespace GEvoSB
{
    public partial class GGEvoSB : GDevice.GPrinterDriver, GDevice.IPrinterMonetic, GDevice.IPrinterReadPermission
    {
        /// <summary>
        /// Each value is the int key that FindMsg looks up. ErrInitDriverEvolis is used when the
        /// first SkiBadge call throws, and ErrStackerDoesNotMatch when the detected stacker type
        /// does not fit the printer type.
        /// </summary>
        private enum ELabel
        {
            ErrInitDriverEvolis = 1,
            ErrStackerDoesNotMatch = 2
        } // ELabel

        /// <summary>
        /// SaveFeederState writes these as their int values (-1, 0, 1, 2) into the supervision ini.
        /// EFS_UNKNOWN is used only for the second feeder on the ZX2Pro path.
        /// </summary>
        private enum EFeederState
        {
            EFS_UNKNOWN = -1,
            EFS_OK = 0,
            EFS_EMPTY = 1,
            EFS_NEAR_EMPTY = 2
        } // EFeederState

        /// <summary>
        /// Holds GEvoSB.ini, which Init loads and passes by ref to GGlobal.ReadConfig.
        /// SaveFeederState uses its own local GConfig instead of this one.
        /// </summary>
        public GBasic.GConfig Config;
        /// <summary>
        /// Set once sbEvCreate has succeeded, even if later Init steps fail, so Dispose knows to
        /// call sbEvDestroy.
        /// </summary>
        private bool bInitDLLEvolisDone;
        /// <summary>
        /// Barcode data and human-readable text captured by EditAccessControlBarcode for the
        /// current card. EditFields copies them into EFT_AccessControlBarCode fields, so they must
        /// be set first. Both are reset to empty at the start of each card.
        /// </summary>
        private string _saveAccessControlBarcodeData;
        private string _saveAccessControlHumanReadableBC;
        /// <summary>
        /// Created by ConnectKDGate, reused while IsAlive reports true, and set back to null by
        /// DisconnectKD. OpenPort wraps its Communication in a BLLSIO.
        /// </summary>
        private TorvoZo.Oss.Devices.TicketReaderFamily kd;
        /// <summary>
        /// Backing field for the lazily created _printContext property.
        /// </summary>
        private GBasicCS.PrintContext __printContext;

        /// <summary>
        /// Copied from the bBatchMode argument of Init and passed to every ACEncodeKeycard call.
        /// </summary>
        private bool bBatchPrint;
        //-------------------------------------------------

        private static string FindMsg(ELabel label)
        {
            // Casts the label to int and looks it up in the eMsgDataEvoSB section of
            // GGlobal.MMessage, whose message file Init loads.
            return GGlobal.MMessage.FindMessage(eSection: GDevice.GDeclaration.EMessageSection.eMsgDataEvoSB, (int)label);
        }

        private GBasicCS.PrintContext _printContext
        {
            get
            {
                // Created on first access and kept for the life of the driver, so text and barcode
                // drawing share one context.
                if (__printContext == null)
                {
                    __printContext = new GBasicCS.PrintContext(0, 0, 11.811024f);
                }

                return __printContext;
            }
        }

        /// <summary>
        /// Chooses the device wrapper from GGlobal.KDModel. The KD model gets a new BLLKDLib on
        /// every call, and bll is assigned before Connect runs. Every other model reuses the kd
        /// connection through ConnectAndInitKDGate.
        /// </summary>
        internal GDevice.DevStatusAndInfo OpenPort(ref GKDLibCS.BLLDevice bll)
        {
            if (GGlobal.KDModel == GDevice.GDeclaration.EEvoKDModel.KD)
            {
                // The port number is shifted down by one before the cast, so NumPortKD 3 becomes
                // KDLibPort value 2, while the trace and status text still say COM3.
                var kdlib = new GKDLibCS.BLLKDLib((GKDLibCS.KDLibPort) ((int) GGlobal.NumPortKD - 1), 19200);
                bll = kdlib;

                try
                {
                    kdlib.Connect();
                    return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.Ok);
                }
                catch (Exception exc)
                {
                    GGlobal.Trace(GBasicCS.TraceLevel.Error, "Error OpenPort KD : COM" + GGlobal.NumPortKD + " " + exc.Message);
                    return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.DataCarrierFail,
                        "Port COM" + GGlobal.NumPortKD);
                }
            }

            // Allows up to three connect attempts. An already configured and alive connection is
            // reused instead of reconnecting.
            var connectAndInitKDGateOk = ConnectAndInitKDGate(maxTry: 3, forceConnection: false);

            if (connectAndInitKDGateOk.Code == GDevice.GDeclaration.ERequestStatus.Ok)
            {
                // The wrapper is built only after a successful connect, so on failure bll keeps
                // whatever value the caller passed in.
                bll = new GKDLibCS.BLLSIO(kd.Communication);
            }

            return connectAndInitKDGateOk;
        }

        /// <summary>
        /// Opens the port and, on failure, copies the status code and text into Request and
        /// publishes them. Callers can then simply return Request.Status when this yields false.
        /// </summary>
        private bool OpenPortUpdateRequest(ref GKDLibCS.BLLDevice bll, GDevice.GRequest Request)
        {
            var ret = OpenPort(ref bll);
            if (ret.Code != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                Request.Status = ret.Code;
                Request.StatusText = ret.Info;
                Request.UpdateInProcess();
                return false;
            }

            return true;
        }

        public GGEvoSB(GDevice.GPrinter Printer) : base(Printer)
        {
            // Runs Class_Initialize after the base constructor has run.
            Class_Initialize();
        }

        private void Class_Initialize()
        {
            // Assigns a fresh GMMessage to the shared GGlobal.MMessage, replacing any one set by
            // an earlier driver instance. Init later loads the message file into it.
            Config = new GBasic.GConfig();
            GGlobal.MMessage = new GBasic.GMMessage();
        }

        /// <summary>
        /// Returns true only when every step passes. If one of the six global Init calls fails,
        /// this returns false without setting errorMsg. Failures after that put a message in
        /// errorMsg and trace it.
        /// </summary>
        public override bool Init(bool bBatchMode, ref string errorMsg)
        {
            bool functionReturnValue = false;
            int nType = 0;
            string sFileIniMsg = "";
            bool bFound = false;
            string cfgFile;
            SkiBadge.ErrorEvolis cr;
            bBatchPrint = bBatchMode;
            functionReturnValue = false;

            // The global modules are initialized in a fixed order, and each is entered only if the
            // previous Init returned true.
            if (UpgradeSupport.GBasicGBGlobal_definst.GB.Init(true))
            {
                if (UpgradeSupport.GDeviceGDevGlobal_definst.GDev.Init())
                {
                    if (UpgradeSupport.GDataGDGlobal_definst.GD.Init())
                    {
                        if (UpgradeSupport.GUIGUIGlobal_definst.GU.Init())
                        {
                            if (UpgradeSupport.GSDControlGSDGlobal_definst.GGSDC.Init())
                            {
                                if (UpgradeSupport.GSDKeyDGSDKDGlobal_definst.GSDKD.Init())
                                {
                                    // The settings file lives under the local path. Its
                                    // Database/Message entry names the message file, which is
                                    // resolved relative to G7Path.
                                    cfgFile = UpgradeSupport.GBasicGBGlobal_definst.GB.GLocalPath + "\\LocalIni\\GEvoSB.ini";
                                    Config.Init(cfgFile);
                                    // If the Message key cannot be read, the error is reported
                                    // through ErrorInitMessage and Init ends with false.
                                    if (!(Config.ReadString("Database", "Message", "", ref sFileIniMsg, ref bFound)))
                                    {
                                        UpgradeSupport.GBasicGBGlobal_definst.GB.ErrorInitMessage(GBasic.GGBasic.MessageForInit(GBasic.GGBasic.EInitMessages.GIMFileIni) + " GEvoSB.ini", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                                    }
                                    else if (!(GGlobal.MMessage.Init(UpgradeSupport.GBasicGBGlobal_definst.GB.G7Path + "\\" + sFileIniMsg)))
                                    {
                                        UpgradeSupport.GBasicGBGlobal_definst.GB.ErrorInitMessage(GBasic.GGBasic.MessageForInit(GBasic.GGBasic.EInitMessages.GIMFileMsg) + " GEvoSB", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                                    }
                                    else
                                    {
                                        // Passes Config by ref together with the printer type
                                        // code. This runs before the first SkiBadge call.
                                        GGlobal.ReadConfig(ref Config, Printer.PrinterTypeCode);

                                        try
                                        {
                                            // This is the first SkiBadge call, so any exception it
                                            // throws ends Init with the ErrInitDriverEvolis
                                            // message.
                                            SkiBadge.sbEvSetDebugMode(GGlobal.bSBDebug ? (byte)1 : (byte)0);
                                        }
                                        catch (Exception)
                                        {
                                            errorMsg = FindMsg(ELabel.ErrInitDriverEvolis);
                                            GGlobal.Trace(GBasicCS.TraceLevel.Error, errorMsg);
                                            return false;
                                        }

                                        if (GGlobal.bSBDebug)
                                            GGlobal.Trace(GBasicCS.TraceLevel.Info, "Driver Evolis version=" + SkiBadge.sbEvGetVersion());

                                        // A zero result from sbEvCreate ends Init before
                                        // bInitDLLEvolisDone is set, so Dispose will not call
                                        // sbEvDestroy.
                                        if ((int) SkiBadge.sbEvCreate(0) == 0)
                                        {
                                            errorMsg = "Error Initializing Evolis Driver (sbEvCreate)";
                                            GGlobal.Trace(GBasicCS.TraceLevel.Error, errorMsg);
                                            return false;
                                        }

                                        // Set before the printer checks so that a later failure in
                                        // Init still leads Dispose to call sbEvDestroy.
                                        bInitDLLEvolisDone = true;
                                        // sbEvDetectTypeChargeur runs only after sbEvInitPrinter
                                        // succeeded. Either failure yields the same message with
                                        // the error text of cr.
                                        cr = SkiBadge.sbEvInitPrinter();
                                        if (cr == SkiBadge.ErrorEvolis.EEvoOK)
                                            cr = SkiBadge.sbEvDetectTypeChargeur(ref nType);
                                        if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                                        {
                                            errorMsg = "Error Initializing Evolis Driver(sbEvInitPrinter) : " + GGlobal.GetErrorTextEvolis(cr);
                                            GGlobal.Trace(GBasicCS.TraceLevel.Error, errorMsg);
                                            return false;
                                        }

                                        // A ZX2Pro must report nType 1 and a ZX1 must report nType
                                        // 0; other printer types skip this check. For example, a
                                        // ZX1 reporting 1 fails with the stacker message followed
                                        // by " (code:1)".
                                        if (((Printer.PrinterTypeCode == GDevice.GDeclaration.EPrinterType.EvolisZX2Pro) & (nType != 1)) | ((Printer.PrinterTypeCode == GDevice.GDeclaration.EPrinterType.EvolisZX1) & (nType != 0)))
                                        {
                                            errorMsg = FindMsg(ELabel.ErrStackerDoesNotMatch) + " (code:" + nType + ")";
                                            GGlobal.Trace(GBasicCS.TraceLevel.Error, errorMsg);
                                            return false;
                                        }

                                        // Pushes the loaded settings to the printer only after
                                        // every check has passed.
                                        GGlobal.ApplyParamToPrinter();
                                        functionReturnValue = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return functionReturnValue;
        }

        public override bool ConfigureAndTest(bool allowConfig)
        {
            (new frmConfigureAndTest() {ObjPr = this, allowConfig = allowConfig}).ShowDialog();
            // The dialog is modal, so this returns only after it closes, and the result is always
            // true whatever the dialog did.
            return true;
        }

        public override GDevice.GDeclaration.ERequestStatus Cancel(GDevice.GRequest Request)
        {
            // Touches no hardware: it marks the whole quantity as done and reports Ok. A later
            // Edit on the same request then prints nothing, because its loop starts at
            // NumberOfPrinted + 1.
            Request.NumberOfPrinted = Request.Quantity;
            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
            Request.UpdateInProcess();
            return GDevice.GDeclaration.ERequestStatus.Ok;
        }

        public override GDevice.GDeclaration.ERequestStatus GetStatus()
        {
            // Both feeders are checked first, and a feeder error is returned ahead of any KD
            // result.
            var eTestSupply = TestFeeder(SkiBadge.ESetBacSelection.ESBSBoth);
            if (eTestSupply != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                return eTestSupply;
            }

            // The ZX2Pro reports Ok once the feeders pass. Every other type also requires TestKD
            // to succeed.
            return Printer.PrinterTypeCode == GDevice.GDeclaration.EPrinterType.EvolisZX2Pro
                ? GDevice.GDeclaration.ERequestStatus.Ok
                : TestKD();
        }

        internal bool IsKDGateAlive()
        {
            // False when kd was never created or was cleared by DisconnectKD.
            return kd != null && kd.IsAlive();
        }

        internal void ConnectKDGate(int maxTry)
        {
            // A live kd is kept as is, so this does nothing once connected. Otherwise a new device
            // object replaces the old one.
            if (!IsKDGateAlive())
            {
                var localport = "COM" + GGlobal.NumPortKD;
                kd = GKDLibCS.BLLSIO.CreateTicketReaderFamilyDevice(localport,
                    GKDLibCS.TicketReaderFamilyEnum.TicketReader);
                // With maxTry 3, connect is attempted at about 0, 500 and 1000 ms, and the third
                // failure rethrows that exception to the caller. A maxTry of 0 or less still makes
                // one attempt.
                int retryCounter = 0;

                while (true)
                {
                    try
                    {
                        kd.Connect();
                    }
                    catch (Exception exception)
                    {
                        GGlobal.Trace(GBasicCS.TraceLevel.Verbose, "Connect Error {0}/{1}: {2}", retryCounter + 1, maxTry, exception.Message);
                        if (System.Threading.Interlocked.Increment(ref retryCounter) >= maxTry)
                        {
                            throw exception;
                        }

                        System.Threading.Thread.Sleep(500);
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Belongs to this driver instance, like kd; IsKDGateAlive is also checked so a dead gate
        /// still forces a reconnect.
        /// </summary>
        private bool _isConnectedAndConfigured = false;

        /// <summary>
        /// Returns Ok without any I/O when the previous run fully succeeded and kd is still alive,
        /// unless forceConnection is set. Otherwise the flag is cleared first, so a failure in
        /// either connect or init leaves it false and the next call retries both steps.
        /// </summary>
        internal GDevice.DevStatusAndInfo ConnectAndInitKDGate(int maxTry, bool forceConnection)
        {
            if (!forceConnection && _isConnectedAndConfigured && IsKDGateAlive())
            {
                return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.Ok);
            }
            else
            {
                _isConnectedAndConfigured = false;
            }

            try
            {
                ConnectKDGate(maxTry);
            }
            catch (Exception exception)
            {
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "Connect Error: " + exception.ToString());
                // Exceptions become a DataCarrierFail status with the exception message as info;
                // nothing is thrown to the caller.
                return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.DataCarrierFail, exception.Message);
            }

            try
            {
                InitKDGate();
            }
            catch (Exception exception)
            {
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "Init Error: " + exception.ToString());
                return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.DataCarrierFail, exception.Message);
            }

            // Set only after both connect and init have succeeded.
            _isConnectedAndConfigured = true;

            return new GDevice.DevStatusAndInfo(GDevice.GDeclaration.ERequestStatus.Ok);
        }

        private void InitKDGate()
        {
            // A short-lived BLLSIO over kd.Communication sends the chip list and the
            // authorizations. The 100 ms wait comes before the first command.
            using (var bll = new GKDLibCS.BLLSIO(this.kd.Communication))
            {
                System.Threading.Thread.Sleep(100);
                bll.EnableChips(GSDControl.GSupportedChipType.Proxy.GetAllForAllCompanies());
                bll.SendAllAuthorizations();
            }
        }

        /// <summary>
        /// Static, so all driver instances in the process share it. Once TestKD has sent the chip
        /// list and authorizations it stays true; nothing here resets it, not even DisconnectKD.
        /// </summary>
        static bool _initKDDuoDone = false;

        private GDevice.GDeclaration.ERequestStatus TestKD()
        {
            // A port number of 0 or less skips the check and reports Ok.
            if (GGlobal.NumPortKD <= 0)
            {
                return GDevice.GDeclaration.ERequestStatus.Ok;
            }

            GKDLibCS.BLLDevice bll = null;
            var ret = OpenPort(ref bll);

            if (ret.Code != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                return ret.Code;
            }

            // For KDSIO, the open path already ran InitKDGate through ConnectAndInitKDGate, so a
            // successful open is enough.
            if (GGlobal.KDModel == GDevice.GDeclaration.EEvoKDModel.KDSIO)
            {
                return GDevice.GDeclaration.ERequestStatus.Ok;
            }

            // For any other model the open returned a BLLKDLib. A fixed telegram is sent, and any
            // exception from it or from the setup maps to Comm_TimeOut_KDWIWF.
            using (bll)
            {
                try
                {
                    bll.SendAsciiTelegram("u0001000000");

                    // On this path the chip list and authorizations are sent at most once per
                    // process, after the first telegram that did not throw.
                    if (!_initKDDuoDone)
                    {
                        bll.EnableChips(GSDControl.GSupportedChipType.Proxy.GetAllForAllCompanies());
                        bll.SendAllAuthorizations();
                        _initKDDuoDone = true;
                    }
                }
                catch (Exception exktd)
                {
                    GGlobal.Trace(GBasicCS.TraceLevel.Error, "TestKD KeyDetectector does not respond - COM" + GGlobal.NumPortKD + " : " + exktd.Message);
                    return GDevice.GDeclaration.ERequestStatus.Comm_TimeOut_KDWIWF;
                }
            }

            return GDevice.GDeclaration.ERequestStatus.Ok;
        }

        /// <summary>
        /// Reads the card state up to five times, with no pause between attempts, and stops at the
        /// first OK answer with a non-negative state1. The decoded states are stored through
        /// SaveFeederState. The result says whether the requested feeder selection is out of cards.
        /// </summary>
        private GDevice.GDeclaration.ERequestStatus TestFeeder(SkiBadge.ESetBacSelection nBac = SkiBadge.ESetBacSelection.ESBSBoth)
        {
            int state1 = 0;
            int state2 = 0;
            int digitalState = 0;
            GDevice.GDeclaration.ERequestStatus functionReturnValue = GDevice.GDeclaration.ERequestStatus.Ok;
            SkiBadge.ErrorEvolis cr;
            short nCpt = 1;

            do
            {
                cr = SkiBadge.sbEvGetCardState(ref state1, ref state2, ref digitalState);
                if (cr == SkiBadge.ErrorEvolis.EEvoOK & state1 >= 0)
                    break;
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "TestFeeder Error  " + nCpt + "/5 cr=" + (int)cr + "  state1=" + state1 + " " + GGlobal.GetErrorTextEvolis(cr));
                nCpt = (short)(nCpt + 1);
            }
            while (!(nCpt > 5));

            // If the last attempt still failed, its error is translated and no feeder state is
            // saved.
            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
            {
                functionReturnValue = TranslateErrorEvolis(cr);
            }
            else
            {
                // Only reached when cr is OK, so a negative state1 here is treated as 0, meaning
                // no feeder is empty.
                if (state1 < 0)
                    state1 = 0;

                // Only one feeder is tested on the ZX2Pro. A state1 of 1 means empty and any other
                // value means OK, and the second feeder is saved as EFS_UNKNOWN.
                if (Printer.PrinterTypeCode == GDevice.GDeclaration.EPrinterType.EvolisZX2Pro)
                {
                    EFeederState feederUnknown = EFeederState.EFS_UNKNOWN;
                    if (state1 == 1)
                    {
                        functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreSupply;
                        state1 = (int)EFeederState.EFS_EMPTY;
                    }
                    else
                    {
                        state1 = (int)EFeederState.EFS_OK;
                    }
                    SaveFeederState((EFeederState)state1, ref feederUnknown);
                    return functionReturnValue;
                }

                // Bit 0 is feeder 1 and bit 1 is feeder 2. state1 marks empty, state2 marks near
                // empty, and empty wins over near empty. For example, state1 = 2 and state2 = 1
                // give feeder 1 near empty and feeder 2 empty.
                bool bEmpty1 = (state1 & 1) != 0;
                bool bEmpty2 = (state1 & 2) != 0;
                bool bNearEmpty1 = ((state1 & 1) == 0) & ((state2 & 1) != 0);
                bool bNearEmpty2 = ((state1 & 2) == 0) & ((state2 & 2) != 0);
                EFeederState feeder1 = (bEmpty1) ? EFeederState.EFS_EMPTY : ((bNearEmpty1) ? EFeederState.EFS_NEAR_EMPTY : EFeederState.EFS_OK);
                EFeederState feeder2 = (bEmpty2) ? EFeederState.EFS_EMPTY : ((bNearEmpty2) ? EFeederState.EFS_NEAR_EMPTY : EFeederState.EFS_OK);

                // Only emptiness fails the test. In the example above, ESBSBoth stays Ok because
                // feeder 1 still has cards, while ESBSBac2 returns NoMoreSupply.
                switch (nBac)
                {
                    case SkiBadge.ESetBacSelection.ESBSBoth:
                        if (bEmpty1 & bEmpty2)
                            functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreSupply;
                        break;
                    case SkiBadge.ESetBacSelection.ESBSBac1:
                        if (bEmpty1)
                            functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreSupply;
                        break;
                    case SkiBadge.ESetBacSelection.ESBSBac2:
                        if (bEmpty2)
                            functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreSupply;
                        break;
                }

                SaveFeederState(feeder1, ref feeder2);
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Prints cards from NumberOfPrinted + 1 up to Quantity, so a request that already printed
        /// 2 of 5 prints cards 3, 4 and 5. Any step failure updates Request and returns at once,
        /// leaving NumberOfPrinted at the count done so far.
        /// </summary>
        public override GDevice.GDeclaration.ERequestStatus Edit(GDevice.GRequest Request, ref string StringToPrint)
        {
            int nNumberOfPrinted;
            int j;
            GDevice.GDeclaration.ERequestStatus eOperationState;
            SkiBadge.ErrorEvolis cr;
            SkiBadge.ESetBacSelection nBac;

            Request.Status = GDevice.GDeclaration.ERequestStatus.Printing;
            Request.UpdateInProcess();

            // Contactless requests are only encoded; no feeder is selected and nothing is printed.
            if (Request.PaperSource == GDevice.GDeclaration.EPaperSource.EPS_ContactLess)
            {
                return EditContactless(Request);
            }

            // Left sources map to feeder 1 and right sources to feeder 2; any other source lets
            // the printer use both.
            switch (Request.PaperSource)
            {
                case GDevice.GDeclaration.EPaperSource.KeyCardLeft:
                case GDevice.GDeclaration.EPaperSource.CardLeft:
                    nBac = SkiBadge.ESetBacSelection.ESBSBac1;
                    break;
                case GDevice.GDeclaration.EPaperSource.KeyCardRight:
                case GDevice.GDeclaration.EPaperSource.CardRight:
                    nBac = SkiBadge.ESetBacSelection.ESBSBac2;
                    break;
                default:
                    nBac = SkiBadge.ESetBacSelection.ESBSBoth;
                    break;
            }

            cr = SkiBadge.sbEvSetBacSelection(nBac);
            eOperationState = TranslateErrorEvolis(cr);
            if (eOperationState != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                Request.Status = eOperationState;
                Request.UpdateInProcess();
                return Request.Status;
            }

            // i is only a counter. EditFields reads Request.NumberOfPrinted, which grows after
            // each printed card, to compute auto-increment values.
            nNumberOfPrinted = Request.NumberOfPrinted + 1;
            for (int i = nNumberOfPrinted; i <= Request.Quantity; i++)
            {
                eOperationState = TestFeeder(nBac);
                if (eOperationState != GDevice.GDeclaration.ERequestStatus.Ok)
                {
                    Request.Status = eOperationState;
                    Request.UpdateInProcess();
                    return Request.Status;
                }

                // The encode path runs only for key card sources on non-specimen requests with a
                // KD port number above 0. Otherwise the card is fed with a plain GetTicket.
                if (IsSourceKeyCard(Request.PaperSource) & !Request.IsSpecimen && (GGlobal.NumPortKD > 0))
                {
                    // Each attempt moves the card to the coding position, opens the KD port and
                    // encodes; a success breaks out of this retry loop.
                    for (j = 1; j <= GGlobal.MaxRetryEncode; j++)
                    {
                        Request.Status = GDevice.GDeclaration.ERequestStatus.Printing;
                        Request.StatusText = "";
                        // GetTicket sets Request.Status itself on failure.
                        if (!GetTicket(ref Request, true))
                        {
                            return Request.Status;
                        }

                        GKDLibCS.BLLDevice bll = null;
                        if (!OpenPortUpdateRequest(ref bll, Request))
                        {
                            return Request.Status;
                        }

                        using (bll)
                        {
                            // Edit passes the configured rear-stack recycle flag, whereas
                            // EditContactless passes false.
                            var ret = GSDKeyD.GKDEncode.ACEncodeKeycard((GKDLibCS.IDataCarrierUpdater)bll, Request, GGlobal.bAutoRecycleRearStack, GGlobal.bDeleteExpiredlevels, IsExternal(Request.PaperSource), bBatchPrint);
                            if (ret.Result)
                            {
                                break;
                            }
                            GGlobal.Trace(GBasicCS.TraceLevel.Error, "Edit Error DataEncode (step " + j + "/" + GGlobal.MaxRetryEncode + ") status=" + (int)Request.Status);
                        }

                        // A failed encode ejects the card before the retry decision, and the next
                        // attempt starts again with GetTicket.
                        if (!EjectTicketBack(ref Request))
                        {
                            return Request.Status;
                        }

                        // KD_InitOrSmartFail and KD_NotAval stop the retries at once, and so does
                        // the last attempt; the status left by the encode is then published and
                        // returned. With MaxRetryEncode 3, the first two failures retry and the
                        // third returns.
                        bool bRetryNeeded = true;
                        switch (Request.Status)
                        {
                            case GDevice.GDeclaration.ERequestStatus.KD_InitOrSmartFail:
                            case GDevice.GDeclaration.ERequestStatus.KD_NotAval:
                                bRetryNeeded = false;
                                break;
                        }

                        if (j == GGlobal.MaxRetryEncode)
                        {
                            bRetryNeeded = false;
                        }

                        if (!bRetryNeeded)
                        {
                            Request.UpdateInProcess();
                            return Request.Status;
                        }
                    }

                    // After a successful encode, the card is moved with sbEvCarteSousTete before
                    // the page is drawn.
                    if (!MoveTicketToPrintPos(ref Request))
                    {
                        return Request.Status;
                    }
                }
                else
                {
                    if (!GetTicket(ref Request, false))
                    {
                        return Request.Status;
                    }
                }

                // The page is cleared for every card and then drawn in a fixed order: backgrounds,
                // access control barcode, fields. EditFields reads the barcode data that
                // EditAccessControlBarcode saved.
                SkiBadge.sbEvPageClear();
                EditBackgrounds(ref Request);

                // A false result publishes the current status and ejects the card without
                // printing.
                if (!EditAccessControlBarcode(Request))
                {
                    Request.UpdateInProcess();
                    EjectTicketBack(ref Request);
                    return Request.Status;
                }

                EditFields(Request);

                if (!PrintTicket(ref Request))
                {
                    return Request.Status;
                }

                // Counted only after sbEvPrintPage has succeeded.
                Request.NumberOfPrinted = (short)(Request.NumberOfPrinted + 1);
            }

            // This final feeder test refreshes the saved supervision state. Its result is ignored,
            // and the request is reported Ok.
            TestFeeder(SkiBadge.ESetBacSelection.ESBSBoth);
            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
            Request.UpdateInProcess();
            return Request.Status;
        }

        /// <summary>
        /// Encodes the card over the KD port without any printer movement. On success it counts one
        /// card and sets EncodedOk; otherwise Status stays as the encode call left it and is
        /// published as such.
        /// </summary>
        private GDevice.GDeclaration.ERequestStatus EditContactless(GDevice.GRequest Request)
        {
            GKDLibCS.BLLDevice bll = null;

            if (!OpenPortUpdateRequest(ref bll, Request))
            {
                return Request.Status;
            }

            using (bll)
            {
                var ret = GSDKeyD.GKDEncode.ACEncodeKeycard((GKDLibCS.IDataCarrierUpdater)bll, Request, false, GGlobal.bDeleteExpiredlevels, IsExternal(Request.PaperSource), bBatchPrint);
                if (ret.Result == true)
                {
                    Request.NumberOfPrinted = (short)(Request.NumberOfPrinted + 1);
                    Request.Status = GDevice.GDeclaration.ERequestStatus.EncodedOk;
                }
            }

            Request.UpdateInProcess();
            return Request.Status;
        }

        /// <summary>
        /// Reads the card directory in minute units and stores the descriptor text as the serial
        /// number. An exception is written into Request and returns false. Otherwise Status becomes
        /// Ok, and the result is true only when the serial text is not empty.
        /// </summary>
        public bool GetSerialNumber(GDevice.GRequest Request)
        {
            GKDLibCS.BLLDevice bll = null;

            if (!OpenPortUpdateRequest(ref bll, Request))
            {
                return false;
            }

            using (bll)
            {
                GKDLibCS.Directory okDataDirectory;
                try
                {
                    okDataDirectory = bll.ReadDirectory(GKDLibCS.ReadingUnit.Minute, GSDControl.GAccessControl.GetBllReadFlags());
                }
                catch (Exception exception)
                {
                    GDevice.DevStatusAndInfo.UpdateRequestWithException(Request, exception);
                    return false;
                }

                Request.SerialNumber.Value = okDataDirectory.Descriptor.ToString();

            }

            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
            Request.UpdateInProcess();
            return (Request.SerialNumber.Value ?? "") != "";
        }

        /// <summary>
        /// Five sources count as key cards, including the rewrite and contactless ones.
        /// </summary>
        private bool IsSourceKeyCard(GDevice.GDeclaration.EPaperSource P)
        {
            return P == GDevice.GDeclaration.EPaperSource.KeyCardLeft | P == GDevice.GDeclaration.EPaperSource.KeyCardRight | P == GDevice.GDeclaration.EPaperSource.ReWriteTicket | P == GDevice.GDeclaration.EPaperSource.EPS_KeyCardFront | P == GDevice.GDeclaration.EPaperSource.EPS_ContactLess;
        }

        /// <summary>
        /// bCodingPosition chooses between the encode sequence and a plain sbEvCarteSousTete. In
        /// the encode case, a failed sbEvCarteSousTete triggers one sbEvRejecteCarte and a second
        /// try, and only then sbEvCarteSousAntenne runs. The last error code, if any, is written
        /// into Request.
        /// </summary>
        private bool GetTicket(ref GDevice.GRequest Request, bool bCodingPosition)
        {
            SkiBadge.ErrorEvolis cr;

            if (bCodingPosition)
            {
                cr = SkiBadge.sbEvCarteSousTete();
                if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                {
                    cr = SkiBadge.sbEvRejecteCarte();
                    if (cr == SkiBadge.ErrorEvolis.EEvoOK)
                        cr = SkiBadge.sbEvCarteSousTete();
                }

                if (cr == SkiBadge.ErrorEvolis.EEvoOK)
                    cr = SkiBadge.sbEvCarteSousAntenne();
            }
            else
            {
                cr = SkiBadge.sbEvCarteSousTete();
            }

            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                SelectErrorEvolis(ref Request, cr);
            return cr == SkiBadge.ErrorEvolis.EEvoOK;
        }

        private bool MoveTicketToPrintPos(ref GDevice.GRequest Request)
        {
            SkiBadge.ErrorEvolis cr;
            cr = SkiBadge.sbEvCarteSousTete();
            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                SelectErrorEvolis(ref Request, cr);
            return cr == SkiBadge.ErrorEvolis.EEvoOK;
        }

        /// <summary>
        /// Like the other card moves, a failure is written into Request through SelectErrorEvolis
        /// and false is returned.
        /// </summary>
        private bool EjectTicketBack(ref GDevice.GRequest Request)
        {
            SkiBadge.ErrorEvolis cr;
            cr = SkiBadge.sbEvRejecteCarte();
            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                SelectErrorEvolis(ref Request, cr);
            return cr == SkiBadge.ErrorEvolis.EEvoOK;
        }

        private bool PrintTicket(ref GDevice.GRequest Request)
        {
            SkiBadge.ErrorEvolis cr;

            // The argument 0 is passed to sbEvPrintPage unchanged, and any non-OK result fills
            // Request through SelectErrorEvolis.
            cr = SkiBadge.sbEvPrintPage(0);
            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                SelectErrorEvolis(ref Request, cr);

            return cr == SkiBadge.ErrorEvolis.EEvoOK;
        }

        /// <summary>
        /// Maps driver codes to request statuses. Port, write, no-answer, command and parameter
        /// errors are communication failures; a timeout and any unlisted code are hardware
        /// failures; the remaining codes have their own statuses.
        /// </summary>
        private GDevice.GDeclaration.ERequestStatus TranslateErrorEvolis(SkiBadge.ErrorEvolis cr)
        {
            GDevice.GDeclaration.ERequestStatus functionReturnValue = default(GDevice.GDeclaration.ERequestStatus);

            switch (cr)
            {
                case SkiBadge.ErrorEvolis.EEvoOK:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.Ok;
                    break;
                case SkiBadge.ErrorEvolis.EEvoErrorOpenPort:
                case SkiBadge.ErrorEvolis.EEvoWriteError:
                case SkiBadge.ErrorEvolis.EEvoNoAnswer:
                case SkiBadge.ErrorEvolis.EEvoErrorCommand:
                case SkiBadge.ErrorEvolis.EEvoErrorParameter:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.CommunicationFail;
                    break;
                case SkiBadge.ErrorEvolis.EEvoErrorTimeOut:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.HardwareFail;
                    break;
                case SkiBadge.ErrorEvolis.EEvoErrorHead:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.HW_PrintHeadFail;
                    break;
                case SkiBadge.ErrorEvolis.EEvoCoverOpen:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.DeviceCoverOpen;
                    break;
                case SkiBadge.ErrorEvolis.EEvoFeederEmpty:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreSupply;
                    break;
                case SkiBadge.ErrorEvolis.EEvoErrorRibbon:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.NoMoreRibbon;
                    break;
                default:
                    functionReturnValue = GDevice.GDeclaration.ERequestStatus.HardwareFail;
                    break;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Translates cr, stores the status and a text of the form "code : &lt;error text&gt;
        /// (&lt;number&gt;)", publishes the request, and traces the same text.
        /// </summary>
        private void SelectErrorEvolis(ref GDevice.GRequest Request, SkiBadge.ErrorEvolis cr)
        {
            GDevice.GDeclaration.ERequestStatus eErrorType = TranslateErrorEvolis(cr);
            Request.Status = eErrorType;
            Request.StatusText = "code : " + GGlobal.GetErrorTextEvolis(cr) + " (" + (int)cr + ")";
            Request.UpdateInProcess();
            GGlobal.Trace(GBasicCS.TraceLevel.Error, "SelectErrorEvolis Error Evolis : " + Request.StatusText);
        }

        /// <summary>
        /// Walks the request fields with FindFirstField and FindNextField, applies auto-increment
        /// and then draws each field by its type. Field types not listed below draw nothing.
        /// </summary>
        private void EditFields(GDevice.GRequest Request)
        {
            bool bRet;
            short nNewIncrement;
            var Field = new GDevice.GRField();

            for (bRet = Request.FindFirstField(ref Field); bRet; bRet = Request.FindNextField(ref Field))
            {
                // The increment scales with the cards already printed: Info "100", AutoIncr 2 and
                // NumberOfPrinted 3 give 106. The first card keeps Info unchanged, and Trim
                // removes the leading space that Str adds to positive numbers.
                if (Field.AutoIncr != 0 & Request.NumberOfPrinted != 0)
                {
                    nNewIncrement = (short)Math.Round(Conversion.Val(Field.Info) + (Field.AutoIncr * Request.NumberOfPrinted));
                    Field.Info = Strings.Trim(Conversion.Str(nNewIncrement));
                }

                switch (Field.FieldType)
                {
                    case GDevice.GDeclaration.EFieldType.TextField:
                    case GDevice.GDeclaration.EFieldType.BinaryDataDisplay:
                        EditTextField(Field);
                        break;
                    case GDevice.GDeclaration.EFieldType.PictureField:
                    {
                        EditPictureField(Field);
                        break;
                    }
                    case GDevice.GDeclaration.EFieldType.BarcodeField:
                        EditBarCodeField(ref Field, Field.Info, false);
                        break;
                    case GDevice.GDeclaration.EFieldType.EFT_AccessControlBarCode:
                        // The field's own Info is replaced by the data saved for this card. If no
                        // barcode was created, that data is empty and EditBarCodeField draws
                        // nothing.
                        Field.Info = _saveAccessControlBarcodeData;
                        EditBarCodeField(ref Field, _saveAccessControlHumanReadableBC, false);
                        break;
                    case GDevice.GDeclaration.EFieldType.MetaField:
                        // Info is used as a date/time format pattern and replaced by the current
                        // time formatted with it.
                        Field.Info = Microsoft.VisualBasic.Compatibility.VB6.Support.Format(DateAndTime.Now, Field.Info, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                        EditTextField(Field);
                        break;
                    case GDevice.GDeclaration.EFieldType.KeyCardImageCardHolder:
                    {
                        // A cardholder picture with no file name is skipped.
                        if ((Field.Info ?? "") == "")
                            break;
                        EditPictureField(Field);
                        break;
                    }
                    case GDevice.GDeclaration.EFieldType.KeyCardSerialNumber:
                    case GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart0:
                    case GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart1:
                    case GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart2:
                    case GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart01:
                    {
                        // Nothing is drawn when the request has no serial number.
                        if ((Request.SerialNumber.Value ?? "") == "")
                            break;

                        // Breaks the number in 3 parts
                        Field.Info = GBasic.GGBasic.FormatSerialNumberWithLuhnKey(Request.SerialNumber.Value, false);
                        // Part fields pick pieces only when the formatted number has exactly three
                        // dash-separated parts: "AAA-BBB-CCC" gives "AAA" for Part0 and "AAA-BBB"
                        // for Part01. Otherwise, and always for KeyCardSerialNumber, the whole
                        // formatted text is drawn.
                        string[] aSerial = Field.Info.Split('-');
                        if (Field.FieldType == GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart0)
                        {
                            if (aSerial.Length == 3)
                                Field.Info = aSerial[0];
                        }
                        else if (Field.FieldType == GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart2)
                        {
                            if (aSerial.Length == 3)
                                Field.Info = aSerial[2];
                        }
                        else if (Field.FieldType == GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart1)
                        {
                            if (aSerial.Length == 3)
                                Field.Info = aSerial[1];
                        }
                        else if (Field.FieldType == GDevice.GDeclaration.EFieldType.KeyCardSerialNumberPart01)
                        {
                            if (aSerial.Length == 3)
                                Field.Info = aSerial[0] + "-" + aSerial[1];
                        }

                        EditTextField(Field);
                        break;
                    }
                    case GDevice.GDeclaration.EFieldType.SERIALNUMBER:
                        // Only index 1 of RTicketsCodes is read, and the field is drawn only if
                        // its permission serial number is not empty.
                        if ((Request.RTicketsCodes != null) && (Request.RTicketsCodes.Count > 0) &&
                            (Request.RTicketsCodes[1].PermissionSerialNumber ?? "") != "")
                        {
                            Field.Info = Request.RTicketsCodes[1].PermissionSerialNumber;
                            EditTextField(Field);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs for every card before EditFields and always clears the saved barcode data first.
        /// Only non key card sources get a barcode, and only when control barcodes are not disabled
        /// and an access control is current. False is returned only for WrongSerialNumber; every
        /// other outcome lets printing go on.
        /// </summary>
        private bool EditAccessControlBarcode(GDevice.GRequest request)
        {
            _saveAccessControlBarcodeData = string.Empty;
            _saveAccessControlHumanReadableBC = string.Empty;

            if (!IsSourceKeyCard(request.PaperSource) && !GGlobal.bNoControlBarCode)
            {             
                // if current supplier is initialized then add BarCode
                if (GSDControl.GAccessControl.CurrentAccessControl == null)
                    return true;

                var bc = GSDControl.GAccessControl.CurrentAccessControl.CreateBarcodePermissions(request);
                switch (bc.Status)
                {
                    case GSDControl.CreateBarcodePermissionsStatusEnum.NoBarcode:
                        return true;
                    case GSDControl.CreateBarcodePermissionsStatusEnum.WrongSerialNumber:
                        return false;
                }

                // Saved so that EFT_AccessControlBarCode fields drawn later by EditFields repeat
                // the same data.
                _saveAccessControlBarcodeData = bc.BarcodePrintData.Info;
                _saveAccessControlHumanReadableBC = bc.HumanReadableInformation;
                var field = bc.BarcodePrintData;
                // Passing true forces the human-readable text whatever the field style is.
                EditBarCodeField(ref field, bc.HumanReadableInformation, true);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Draws an image file anchored at its top-left corner. The size comes from XDim and YDim
        /// when both are non-zero; otherwise the printer type's picture size is divided by 12 and
        /// rounded.
        /// </summary>
        private bool EditPictureField(GDevice.GRField Field)
        {
            SkiBadge.sbEvPageImageInsertMode(SkiBadge.SBEV_ImageInsertion.SBEV_ImageTopLeft);

            int cr;
            string sPictureFile;
            int nNewWidth, nNewHeight;
            if (Field.XDim != 0 & Field.YDim != 0)
            {
                nNewWidth = (int)Field.XDim;
                nNewHeight = (int)Field.YDim;
            }
            else
            {
                nNewWidth = (int)Math.Round(Printer.PrinterType.PictureWidth / 12.0); // In 1/10 mm
                nNewHeight = (int)Math.Round(Printer.PrinterType.PictureHeight / 12.0); // In 1/10 mm;
            }
            // The Evolis driver inverse how the image should be rotate
            int eRotation = (360 - (int)Field.WritingDirection + 270) % 360;
            // For example, WritingDirection 0 gives (360 + 270) % 360 = 270, and 90 gives 180.
            // Rotated printing then adds 180, so 270 becomes 90.
            if (GGlobal.bRotatePrint)
                eRotation = (eRotation + 180) % 360;

            sPictureFile = Field.Info;
            // A name without any dot gets ".JPG" appended, and the file is then looked for under
            // the local PRINT\PHOTO folder.
            if (Strings.InStr(sPictureFile, ".", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                sPictureFile = sPictureFile + ".JPG";
            }
            sPictureFile = UpgradeSupport.GBasicGBGlobal_definst.GB.GLocalPath + "\\PRINT\\PHOTO\\" + sPictureFile;
            // Any rotation that is not a multiple of 180 swaps width and height before drawing.
            if (eRotation % 180 != 0)
            {
                // Inverse height and width
                int n = nNewHeight;
                nNewHeight = nNewWidth;
                nNewWidth = n;
            }
            Point pToPrint = ComputePointInTenthOfMillimeter(Field);
            // With rotated printing, the point is moved back by the full image size, scaled by 10
            // as in the draw call.
            if (GGlobal.bRotatePrint)
            {
                pToPrint.X = pToPrint.X - (nNewWidth * 10);
                pToPrint.Y = pToPrint.Y - (nNewHeight * 10);
            }
            // Width and height are multiplied by 10 here. A non-zero result is traced and makes
            // this method return false.
            cr = SkiBadge.sbEvPageImageDraw(ref sPictureFile, eRotation, pToPrint.X, pToPrint.Y, nNewWidth * 10, nNewHeight * 10);
            if (cr != 0)
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "Error sbEvPageImageDraw <" + Field.Info + "> cr=" + cr);

            return cr == 0;
        }

        /// <summary>
        /// Adds the printer offsets Printer.dx and dy to the field location, then adds 2 and 1 in
        /// CO370 compatibility mode. Rotated printing mirrors both coordinates against fixed
        /// constants, after the offsets have been applied.
        /// </summary>
        private PointF ComputePointF(GDevice.GRField field)
        {
            double x = field.Location.X + Printer.dx;
            double y = field.Location.Y + Printer.dy;
            if (GGlobal.bCompatCO370)
            {
                x += 2;
                y += 1;
            }
            if (GGlobal.bRotatePrint)
            {
                x = 86.02133333333333 - x;
                y = 54.864 - y;
            }
            return new PointF((float)x, (float)y);
        }

        private Point ComputePointInTenthOfMillimeter(GDevice.GRField field)
        {
            var pointFInInches = ComputePointF(field);
            // Scales both coordinates by 10 and rounds them; for example, X 12.34 becomes 123.
            return new Point((int)Math.Round(pointFInInches.X * 10f), (int)Math.Round(pointFInInches.Y * 10f));
        }

        /// <summary>
        /// Draws text through the shared print context onto the device context from
        /// sbEvPageGetSreenDC, instead of using the page font calls.
        /// </summary>
        private void EditTextFieldNew(GDevice.GRField field)
        {
            var ptp = field.MakePrintTextParam();

            // The field rotation is turned by 90 degrees, and by another 180 when printing
            // rotated: 270 becomes 0, or 180 with rotation.
            ptp.Rotation = (ptp.Rotation + 90) % 360;
            if (GGlobal.bRotatePrint)
                ptp.Rotation = (ptp.Rotation + 180) % 360;
            //decrease fontsize to fit more text on one line
            ptp.FontHeight *= 0.95f;
            ptp.FontWidth *= 0.95f;
            // A lone "#" is drawn as a single space.
            if (field.Info == "#")
                field.Info = " ";
            _printContext.PrintTextDirect(new IntPtr(SkiBadge.sbEvPageGetSreenDC()), field.Info, ComputePointF(field), ptp, false);
        }

        /// <summary>
        /// Chooses the drawing path. With NewFontsCodingUnit set, EditTextFieldNew handles the
        /// field even when Info is empty. Otherwise empty text draws nothing and the SkiBadge page
        /// font calls are used.
        /// </summary>
        private void EditTextField(GDevice.GRField Field)
        {
            if (Field.Info == "#")
                Field.Info = " ";

           if (UpgradeSupport.GDataGDGlobal_definst.GD.GDConfig.NewFontsCodingUnit.Value)
            {
                EditTextFieldNew(Field);
                return;
            }

            if (String.IsNullOrEmpty(Field.Info))
            {
                return;
            }

            int eRotation;

            // Writing directions map to 0, 90, 180 and 270 degrees and unknown values to 0;
            // rotated printing adds 180.
            switch ((GDevice.GDeclaration.EFieldWritingDirection)Field.WritingDirection)
            {
                case GDevice.GDeclaration.EFieldWritingDirection.EFWD_Paysage:
                    eRotation = 0;
                    break;
                case GDevice.GDeclaration.EFieldWritingDirection.EFWD_HautBas:
                    eRotation = 90;
                    break;
                case GDevice.GDeclaration.EFieldWritingDirection.EFWD_Portrait:
                    eRotation = 180;
                    break;
                case GDevice.GDeclaration.EFieldWritingDirection.EFWD_BasHaut:
                    eRotation = 270;
                    break;
                default:
                    eRotation = 0;
                    break;
            }

            if (GGlobal.bRotatePrint)
                eRotation = (eRotation + 180) % 360;

            // Style 1 swaps the colours, drawing the text in the background colour on the text
            // colour. Otherwise the first background argument is 255 only when the background
            // equals white in OLE form, and 0 for any other colour.
            if (Field.Style == 1)
            {           
                SkiBadge.sbEvPageSetTextColor(Field.BackColor);
                SkiBadge.sbEvPageSetBkColor(0, Field.TextColor);
            }
            else
            {            
                SkiBadge.sbEvPageSetTextColor(Field.TextColor);                
                SkiBadge.sbEvPageSetBkColor((byte)(Field.BackColor == ColorTranslator.ToOle(Color.White) ? 255 : 0), Field.BackColor);
            }

            // Must set the font name
            string sFont = Field.Font;
            // An empty font name falls back to Arial.
            if (string.IsNullOrEmpty(sFont))
            {
                sFont = "Arial";
            }
            SkiBadge.sbEvPageSetFontName(ref sFont);
            SkiBadge.sbEvPageSetFontOrientation(eRotation);
            // In CO370 mode the height ignores the font size: XDim and YDim both 4 give 27,
            // otherwise YDim times 13 (YDim 3 gives 39). Bold is always on in this mode.
            if (GGlobal.bCompatCO370)
            {
                // Use a default which is compatible with CO370 drivers
                int height;
                if (Field.XDim == 4 & Field.YDim == 4)
                    height = 27;
                else
                    height = (int)Field.YDim * 13;  // Essaie de trouver la bonne taille pour la hauteur d'un caractere
                SkiBadge.sbEvPageSetFontHeight(height);
                SkiBadge.sbEvPageSetFontBold(1);
            }
            else
            {
                // Print the text as the user asked for
                SkiBadge.sbEvPageSetFontHeight((int)Math.Round(Field.FontHeight * 10.0f));
                // Height and width are sent scaled by 10 and rounded, so FontHeight 8.5 becomes
                // 85. Bold applies only when Style is exactly 2.
                SkiBadge.sbEvPageSetFontBold((byte)(Field.Style == 2 ? 255 : 0));
                SkiBadge.sbEvPageSetFontWidth((int)Math.Round(Field.FontWidth * 10.0f));
            }
            // Each style is matched by its exact value, so only one of italic (8), underline (4)
            // or bold (2) can apply, and a combined value turns none of them on.
            SkiBadge.sbEvPageSetFontItalic((byte)(Field.Style == 8 ? 255 : 0));
            SkiBadge.sbEvPageSetFontUnderlined((byte)(Field.Style == 4 ? 255 : 0));

            // The text is anchored at the field position in tenths computed by
            // ComputePointInTenthOfMillimeter.
            Point pToPrint = ComputePointInTenthOfMillimeter(Field);
            SkiBadge.sbEvPageTextDraw(ref Field.Info, pToPrint.X, pToPrint.Y);
        }

        /// <summary>
        /// Draws a barcode through the print context onto the page device context; an empty Info
        /// draws nothing.
        /// </summary>
        private void EditBarCodeField(ref GDevice.GRField Field, string humanReadableBC, bool alwaysPrintHumanReadable)
        {
            if (!String.IsNullOrEmpty(Field.Info))
            {
                // see EditTextField for explanation
                int eRotation = (Field.TextRotation + 90) % 360;

                if (GGlobal.bRotatePrint)
                    eRotation = (eRotation + 180) % 360;

                // The human-readable text is kept only when the caller forces it or bit 0 of Style
                // is set. For example, Style 3 keeps it and Style 2 drops it.
                if (!(alwaysPrintHumanReadable || (Field.Style & 1) == 1))
                    humanReadableBC = null;

                // YDim gives the bar height, and the position uses the same offsets and mirroring
                // as text.
                _printContext.PrintBarcodeDirect(new IntPtr(SkiBadge.sbEvPageGetSreenDC()), ComputePointF(Field), eRotation, Field.YDim, 2.75f, humanReadableBC, Field.Info);
            }
        }

        // Save the feeder state in the supervision
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        private void SaveFeederState(EFeederState Feeder1, ref EFeederState Feeder2)
        {
            string sIniFile;
            string sIniPath;
            GBasic.GConfig Config;
            Config = new GBasic.GConfig();
            // Writes both feeder states as integers under Feeder/State1 and State2 in the first
            // file found in the SupervisionAutomat folder; with no file there, nothing is written.
            // It uses its own GConfig rather than the Config field, and any exception is traced
            // instead of thrown.
            try
            {
                // retrieve the ini file path
                sIniPath = UpgradeSupport.GBasicGBGlobal_definst.GB.GPath + "\\SupervisionAutomat";
                sIniFile = FileSystem.Dir(sIniPath + "\\*.*", FileAttribute.Normal);
                if ((sIniFile ?? "") == "")
                    return;
                Config.Init(sIniPath + "\\" + sIniFile);
                int nState = (int)Feeder1;
                Config.WriteLong("Feeder", "State1", ref nState);
                nState = (int)Feeder2;
                Config.WriteLong("Feeder", "State2", ref nState);
            }
            catch (Exception e)
            {
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "SaveFeederState Error: " + e.Message);
            }
        }

        // Read the card and put the encoded data in Request
        public bool ReadPermission(GDevice.GRequest Request)
        {
            // Only key card sources can be read. Other sources get BadPaperSource without opening
            // the port or calling UpdateInProcess.
            if (!IsSourceKeyCard(Request.PaperSource))
            {
                Request.Status = GDevice.GDeclaration.ERequestStatus.BadPaperSource;
                return false;
            }

            GKDLibCS.BLLDevice bll = null;
            var ret = OpenPort(ref bll);

            if (ret.Code != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                Request.Status = ret.Code;
                Request.StatusText = ret.Info;
                return false;
            }

            // Status is set to Ok before the read. True is returned whenever the port opened and
            // the read did not throw.
            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;

            using (bll)
            {
                GSDKeyD.GKDEncode.ReadPermission(bll, Request, IsExternal(Request.PaperSource));
            }

            return true;
        }

        public bool EjectCard(GDevice.GRequest Request)
        {
            // No card is moved here: the request is marked complete and Ok, and the result of
            // UpdateInProcess is returned.
            Request.NumberOfPrinted = Request.Quantity;
            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;

            return Request.UpdateInProcess();
        }

        public GDevice.GDeclaration.ERequestStatus TreatMonetic(GDevice.GRequest Request)
        {
            GKDLibCS.BLLDevice bll = null;

            // Non key card sources only get BadPaperSource, which is still published below.
            if (!IsSourceKeyCard(Request.PaperSource))
            {
                Request.Status = GDevice.GDeclaration.ERequestStatus.BadPaperSource;
            }
            else
            {
                if (!OpenPortUpdateRequest(ref bll, Request))
                {
                    return Request.Status;
                }

                using (bll)
                {
                    // Off and cancel report Ok without I/O. Read and write set Ok only when the KD
                    // call returns true; otherwise Status stays as the call left it. Any other
                    // function gives OtherRequestError.
                    switch (Request.MoneticFunction)
                    {
                        case GDevice.GDeclaration.ERTRequestMoneticType.RDMTOff:
                        case GDevice.GDeclaration.ERTRequestMoneticType.RDMTCancelTransaction:
                            Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
                            break;
                        case GDevice.GDeclaration.ERTRequestMoneticType.RDMTRead:
                        {
                            bool bMonetic = GSDKeyD.GKDEncode.ReadMonetic(bll, Request, IsExternal(Request.PaperSource));
                            if (bMonetic)
                                Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
                            break;
                        }
                        case GDevice.GDeclaration.ERTRequestMoneticType.WRMTWrite:
                        {
                            bool bMonetic = GSDKeyD.GKDEncode.WriteMonetic(bll, Request, IsExternal(Request.PaperSource));
                            if (bMonetic)
                                Request.Status = GDevice.GDeclaration.ERequestStatus.Ok;
                            break;
                        }
                        default:
                            Request.Status = GDevice.GDeclaration.ERequestStatus.OtherRequestError;
                            break;
                    }
                }
            }

            Request.UpdateInProcess();
            return Request.Status;
        }

        private bool IsExternal(GDevice.GDeclaration.EPaperSource PaperSource)
        {
            // Only the contactless source counts as external; the flag is passed to every encode
            // and read call.
            return PaperSource == GDevice.GDeclaration.EPaperSource.EPS_ContactLess;
        }

        /// <summary>
        /// Errors while closing are ignored, and kd and the configured flag are cleared in every
        /// case, so the next ConnectAndInitKDGate starts a new connection.
        /// </summary>
        internal void DisconnectKD()
        {
            if (kd != null)
            {
                try
                {
                    kd.Disconnect();
                    kd.Dispose();
                }
                catch (Exception)
                {
                }
            }

            kd = null;
            _isConnectedAndConfigured = false;
        }


        public override void Dispose()
        {
            // The KD connection is closed first, and sbEvDestroy runs only if sbEvCreate succeeded
            // in Init.
            DisconnectKD();

            if (bInitDLLEvolisDone)
            {
                SkiBadge.sbEvDestroy();
            }
        }
    }
}
