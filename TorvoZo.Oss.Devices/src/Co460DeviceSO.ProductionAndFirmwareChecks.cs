/*
 * Runs ticket production sessions on this device and finds firmware update files for its main unit
 * and its Bll4 subdevice. A production session starts when InitProduction or
 * InitializeTicketProduction sorts the passed parameter objects into a new Co460ProductionContext
 * and stores it through AssignNewProductionContext; the read, imprint, data carrier and produce
 * calls then fetch that shared context under _productionContextSynchronizer and refuse to run
 * without it, until EndProduction or FinalizeTicketProduction clears it. For firmware, filters and
 * name checks pick acceptable file names from the main and Bll4 device types. CheckFirmwareUpdate
 * gathers candidate files from a directory through CollectFirmwareUpdate and reduces them to at
 * most one update per kind of file.
 */
using System;
using System.Xml.Schema;

using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace;

using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Drawing;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
   public partial class Co460DeviceSO : DeviceSO
                              , ICo460Extension
                              , IDataCarrierReader
                              , IDataCarrierWriter
                              , ITicketPrinter
                              , ITicketPrinterDevice
                              , ITicketEraser
                              , ITicketPositioner
                              , ITicketProducer
                              , ITicketPrinter2
                              , ITicketProducer2
                              , ITicketTransporter
                              , ICleanable
                              , IUpdatable
                              , IDrawer
                              , IBll4Configurator
                              , IRFIDReader
   {
      #region private memeber

      /// <summary>
      /// Reports whether a production context is set, taking the same lock that guards the field so
      /// the check sees the latest assignment or clear.
      /// </summary>
      private bool InProductionMode()
      {
         lock(_productionContextSynchronizer)
         {
            return _productionContext != null;
         }
      }

      /// <summary>
      /// Returns the current production context, or null outside a session, read under the lock.
      /// Callers copy it into a local once, so every later step in that call uses the same context
      /// object even if the shared field is replaced or cleared meanwhile.
      /// </summary>
      private Co460ProductionContext ProductionContext
      {
         get
         {
            lock(_productionContextSynchronizer)
            {
               return _productionContext;
            }
         }
      }

      #endregion


      #region ITicketProducer2

      /// <summary>
      /// Starts a production session from a mixed list of parameter objects, recognised by type. It
      /// throws ArgumentNullException for a null list and DeviceException with
      /// TicketProductionInterference when a context already exists, so a second session cannot
      /// start before the first is finalized.
      /// </summary>
      public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
      {
         if(prodParamsList == null)
         {
            throw new ArgumentNullException("prodParamsList");
         }

         if(InProductionMode())
         {
            throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
         }

         Trace.Trace.Write("Co460DeviceSO.InitializeTicketProduction()",
            TraceLevel.Verbose,
            "Co460",
            "CDL");

         // Every kind not passed stays null, except the print parameters, which default to a fresh
         // TicketPrintParams so the context always has print settings.
         ProductionParams productionParams = null;
         TicketFeedParams feedParams = null;
         DataCarrierWriteParams writeParams = null;
         TicketPrintParams printParams = new TicketPrintParams();
         TicketEraseParams eraseParams = null;

         // An item of an unrecognised type, or a null item (for which "is" is false), is skipped.
         // If two items have the same type, the later one wins; for example two TicketFeedParams
         // leave only the second in feedParams.
         for(int i = 0; i < prodParamsList.Length; i++)
         {
            if(prodParamsList[i] is ProductionParams)
            {
               productionParams = (ProductionParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketFeedParams)
            {
               feedParams = (TicketFeedParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is DataCarrierWriteParams)
            {
               writeParams = (DataCarrierWriteParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketPrintParams)
            {
               printParams = (TicketPrintParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketEraseParams)
            {
               eraseParams = (TicketEraseParams)prodParamsList[i];
            }
         }

         // The context is built from the active configuration plus the sorted parameters; the
         // ticket stripe is then replaced by a copy on the next step, so the caller's stripe
         // object is not shared.
         Co460ProductionContext productionContext = new Co460ProductionContext(MyActiveConfig, productionParams, feedParams, writeParams,
                                                                                printParams, eraseParams);

         // work with a copy of the ticket stripe, because we may modify the tear off offset, which is (only) offset
         // where the physical ticket data starts, which is needed to calculate the correct ticket position when printing.
         //
         if(productionParams != null && productionParams.TicketStripe != null)
         {
            productionContext.TicketStripe = (TicketStripe)productionParams.TicketStripe.Clone();
         }


         // The context becomes visible to the other production methods only here, after it is
         // fully built and the stripe copy is in place.
         AssignNewProductionContext(productionContext);
      }


      /// <summary>
      /// Runs one production step and reports its outcome to HandleTicketJamError: null after
      /// success, or the DeviceException on failure.
      /// </summary>
      public void ProduceNow()
      {
         try
         {
            ProduceNowImpl();

            // Passing null after a successful step lets the jam handler see that this step did not
            // fail.
            HandleTicketJamError(null);
         }
         catch(DeviceException deviceException)
         {
            HandleTicketJamError(deviceException);

            // A bare throw rethrows the same DeviceException with its stack trace; exceptions of
            // other types skip the jam handler entirely.
            throw;
         }
      }


      /// <summary>
      /// Does the work of ProduceNow. It needs a context from InitializeTicketProduction and throws
      /// DeviceException with DeviceErrorCode.DeviceError when there is none.
      /// </summary>
      private void ProduceNowImpl()
      {
         Co460ProductionContext productionContext = ProductionContext;

         if(productionContext == null)
         {
            throw new DeviceException(DeviceErrorCode.DeviceError, "method 'Co460Device.InitProduction()' not called!");
         }

         // do not stop on error response, if ticket/card is not in device, this might cause timeout!!
         // leave ticket jam proof!
         if(productionContext.CurrentPosition == Co460.TransportPosition.External) return;

         // Only when the PrintTicket flag is set in PrintAction does anything get sent; for
         // example PrintAction without that bit leaves this call doing nothing at all.
         if(productionContext.PrintParams != null && (productionContext.PrintParams.PrintAction & TicketPrintAction.PrintTicket) != 0)
         {
            // The start command is sent only while the context is not marked as done, so repeated
            // produce calls in one session skip it once the flag is set.
            if(!productionContext.StartCommandDone)
            {
               SendStartCommand(productionContext);
            }

            SendWriteCard(productionContext);
         }
      }


      /// <summary>
      /// Ends the session begun by InitializeTicketProduction. After this, a new session may be
      /// initialized and the produce calls fail until then.
      /// </summary>
      public void FinalizeTicketProduction()
      {
         ClearProductionContext();
      }

      #endregion


      #region ITicketProducer

      /// <summary>
      /// Same setup as InitializeTicketProduction: null list throws ArgumentNullException, an
      /// active session throws DeviceException with TicketProductionInterference, and parameters
      /// are sorted by type with the last of each type kept.
      /// </summary>
      public void InitProduction(params ProductionParamsBase[] prodParamsList)
      {
         if(prodParamsList == null)
         {
            throw new ArgumentNullException("prodParamsList");
         }

         if(InProductionMode())
         {
            throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
         }

         Trace.Trace.Write("Co460DeviceSO.InitProduction()",
            TraceLevel.Verbose,
            "Co460",
            "CDL");

         ProductionParams productionParams = null;
         TicketFeedParams feedParams = null;
         DataCarrierWriteParams writeParams = null;
         // The default print parameters keep PrintParams in the context non-null when the caller
         // passes none.
         TicketPrintParams printParams = new TicketPrintParams();
         TicketEraseParams eraseParams = null;

         for(int i = 0; i < prodParamsList.Length; i++)
         {
            if(prodParamsList[i] is ProductionParams)
            {
               productionParams = (ProductionParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketFeedParams)
            {
               feedParams = (TicketFeedParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is DataCarrierWriteParams)
            {
               writeParams = (DataCarrierWriteParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketPrintParams)
            {
               printParams = (TicketPrintParams)prodParamsList[i];
            }
            else if(prodParamsList[i] is TicketEraseParams)
            {
               eraseParams = (TicketEraseParams)prodParamsList[i];
            }
         }

         Co460ProductionContext productionContext =
            new Co460ProductionContext(MyActiveConfig, productionParams, feedParams, writeParams, printParams, eraseParams);

         // work with a copy of the ticket stripe, because we may modify the tear off offset, which is (only) offset
         // where the physical ticket data starts, which is needed to calculate the correct ticket position when printing.
         //
         if(productionParams != null && productionParams.TicketStripe != null)
         {
            productionContext.TicketStripe = (TicketStripe)productionParams.TicketStripe.Clone();
         }


         AssignNewProductionContext(productionContext);
      }


      /// <summary>
      /// Feeds a ticket and reads its data carrier. A null or Unknown feed position and a null or
      /// None read technology are rejected with argument exceptions before any device work.
      /// </summary>
      public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
      {
         if(feedParams == null)
         {
            throw new ArgumentNullException("feedParams");
         }

         if(feedParams.FeedPosition == TicketPosition.Unknown)
         {
            throw new ArgumentException("The feed position must not be 0!", "feedParams");
         }

         if(readParams == null)
         {
            throw new ArgumentNullException("readParams");
         }

         if(readParams.Technology == DataCarrierTechnology.None)
         {
            throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
         }


         // The trace text is built only when verbose tracing is active for "Co460", so the string
         // building costs nothing otherwise.
         if(Trace.Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
         {
            Trace.Trace.Write("Co460DeviceSO.ReadTicket() entered",
               TraceLevel.Verbose,
               "Co460",
               "CDL");

            StringBuilder traceMessage = new StringBuilder();
            traceMessage.Append("ReadTicket() input: ");
            traceMessage.Append("Device=");
            traceMessage.Append(_theDevice.DeviceType);
            traceMessage.Append(", ");
            traceMessage.Append(feedParams.ToString());
            traceMessage.Append(", ");
            traceMessage.Append(readParams.ToString());
            traceMessage.Append(", ");
            traceMessage.Append("Timout=");
            traceMessage.Append(timeout.ToString());

            Trace.Trace.Write(traceMessage.ToString(),
               TraceLevel.Verbose,
               "Co460",
               "CDL");
         }


         DataCarrierReadResult readResult = null;

         // Outside a production session the context is null and the feed parameters are simply not
         // recorded; the read still runs.
         Co460ProductionContext productionContext = ProductionContext;
         if(productionContext != null)
         {
            // Recording the feed parameters in the session context means later production steps
            // see the feed position used for this ticket.
            productionContext.FeedParams = feedParams;
         }

         // reading empty barcode ticket (MOBI) without device supervision
         if(readParams.ReadPositions.Length == 1 && readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeScanner)
             && readParams.CreateOnly)
         {
            // Special case: exactly one read position, it is the barcode scanner, and CreateOnly
            // is set. The ticket is fed and an empty barcode identification is created locally
            // instead of reading the ticket through the device.
            Feed(feedParams);
            readResult = new DataCarrierReadResult();
            readResult.AssignDataCarrier(new DataCarrier(IdentificationHelper.CreateEmptyBarcodeTicketIdentification(), DataCarrierReadWritePosition.BarcodeScanner));
            if(productionContext != null)
            {
               // Within a session, the sensor flags are set to the crosswise barcode reader, since
               // no device read supplied them for this ticket.
               productionContext.Sensorflags = Co460.SensorFlags.CrossWiseBarcodeReader;
            }
         }
         else
         {
            // Every other combination of read positions and flags goes through the full device
            // read with the given timeout.
            readResult = ReadDataCarrier(feedParams, readParams, timeout);
         }


         // Both branches leave readResult non-null here, so only its DataCarrier is handed back.
         return readResult.DataCarrier;
      }


      /// <summary>
      /// Delegates to SetImprint(Bitmap), producing the same imprint for the same bitmap.
      /// </summary>
      public void SetImprint(Bitmap imprint, SizeF originalSize)
      {
         SetImprint(imprint);
      }


      /// <summary>
      /// Prepares a bitmap and sends it to the device for the current session. It throws
      /// InvalidOperationException without a context and returns silently when the ticket is at the
      /// External position.
      /// </summary>
      public void SetImprint(Bitmap imprint)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if(productionContext == null)
         {
            throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
         }

         // if ticket not in device, do not stop on error response -> might cause timeout!!
         // leave ticket jam proof!
         if(productionContext.CurrentPosition == Co460.TransportPosition.External) return;

         // Dithering and rotation work on a clone, so the caller's bitmap is left unchanged; the
         // using block disposes the clone after it is sent.
         using(Bitmap clone = (Bitmap)imprint.Clone())
         {
            // Print imprint corresponding to the machine's native printing direction  (rotate bmp 180 degree)
            DeviceHelper.DitherBitmap(clone, "Co460");

            // Rotation depends on the active configuration and the session context together; when
            // DetermineImprintRotation returns false the dithered bitmap is sent as is.
            if(DetermineImprintRotation(MyActiveConfig, productionContext))
            {
               DeviceHelper.RotateImage(clone);
            }

            // The bitmap is sent only after dithering and the optional rotation, so the device
            // receives the final image.
            SendBitmapData(clone, productionContext);
         }
      }


      /// <summary>
      /// Follows the same steps as SetImprint(Bitmap): context check, silent return at External,
      /// then dither, optional rotation and send on a clone.
      /// </summary>
      public void SetImprint(Bitmap imprint, TicketPrintParams printParams)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if(productionContext == null)
         {
            throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
         }

         // if ticket not in device, do not stop on error response -> might cause timeout!!
         // leave ticket jam proof!
         if(productionContext.CurrentPosition == Co460.TransportPosition.External) return;

         using(Bitmap clone = (Bitmap)imprint.Clone())
         {
            // Print imprint corresponding to the machine's native printing direction  (rotate bmp 180 degree)
            DeviceHelper.DitherBitmap(clone, "Co460");

            if(DetermineImprintRotation(MyActiveConfig, productionContext))
            {
               DeviceHelper.RotateImage(clone);
            }

            SendBitmapData(clone, productionContext);
         }
      }


      /// <summary>
      /// Sends a data carrier for the current session; without a context it throws
      /// InvalidOperationException before contacting the device.
      /// </summary>
      public void SetDataCarrier(DataCarrier dataCarrier)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if(productionContext == null)
         {
            throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
         }

         // Unlike the imprint and produce calls, this path does not check for the External
         // position, so the data carrier is sent even then.
         SendDataCarrier(dataCarrier, productionContext);
      }


      public void SetDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if(productionContext == null)
         {
            throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
         }

         SendDataCarrier(dataCarrier, productionContext);
      }


      /// <summary>
      /// Finishes producing the ticket for the current session. Unlike ProduceNowImpl it does not
      /// look at PrintAction, and a missing context gives InvalidOperationException rather than
      /// DeviceException.
      /// </summary>
      public void Produce()
      {
         Co460ProductionContext productionContext = ProductionContext;

         if(productionContext == null)
         {
            throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
         }

         // if ticket not in device, do not stop on error response -> might cause timeout!!
         // leave ticket jam proof!
         if(productionContext.CurrentPosition == Co460.TransportPosition.External) return;

         // The start command is sent once per session; later calls with the flag set go straight
         // to the write step.
         if(!productionContext.StartCommandDone)
         {
            SendStartCommand(productionContext);
         }

         // The write step always follows the start command within one call, so a ticket is never
         // written before the start command has gone out.
         SendWriteCard(productionContext);
      }


      /// <summary>
      /// Clears the session begun by InitProduction, allowing the next InitProduction call.
      /// </summary>
      public void EndProduction()
      {
         ClearProductionContext();
      }

      #endregion


      #region ITicketTransporter members

      /// <summary>
      /// Ejects the ticket to the configured eject position and reports the outcome to
      /// HandleTicketJamError, like ProduceNow.
      /// </summary>
      public void EjectTicket()
      {
         try
         {
            // TransportOptions.None requests a plain eject with no extra transport options.
            EjectImpl(MyActiveConfig.EjectPosition, TransportOptions.None);

            HandleTicketJamError(null);
         }
         catch(DeviceException deviceException)
         {
            HandleTicketJamError(deviceException);

            throw;
         }
      }

      #endregion


      #region IDeviceActivity members

      /// <summary>
      /// This device always reports a wired connection.
      /// </summary>
      public bool IsWirelessConnection()
      {
         return false;
      }

      #endregion

      #region IUpdatable members
      /// <summary>
      /// Returns the SerialNumber value unchanged.
      /// </summary>
      public string DeviceSerialNumber
      {
        get 
        {
          return SerialNumber;
        }
      }

      /// <summary>
      /// Builds the full identifier from SerialNumberInfo, so it can differ from
      /// DeviceSerialNumber.
      /// </summary>
      public string DeviceId
      {
        get
        {
          return DeviceHelper.CreateCompleteDeviceSerialNumber(this.SerialNumberInfo);
        }
      }

      /// <summary>
      /// Builds the file dialog filters for firmware files: at most one main filter and up to three
      /// Bll4 filters, chosen by the reported device types.
      /// </summary>
      public FileFilterCollection CreateFirmwareFileNameFilter()
      {
         const String CbMainFileFilterName = "Coder Basic firmware (CB*.o60)";
         const String CeMainFileFilterName = "Coder Unlimited firmware (CE*.o60)";

         FileFilterCollection fileNameFilters = new FileFilterCollection();

         ApplicationVersionInfo mainAppInfo = _theDevice.ApplicationVersionInfo;
         // The comparison is exact and case-sensitive; any main device type other than these two
         // strings adds no main filter.
         if(mainAppInfo.DeviceType == "Coder Basic")
         {
            String co460Filter = _theDevice.CreateMainFirmwareFilePattern();
            if(!string.IsNullOrEmpty(co460Filter))
            {
               fileNameFilters.Add(new FileFilter(CbMainFileFilterName, co460Filter));
            }
         }
         else if(mainAppInfo.DeviceType == "Coder Unlimited")
         {
            String co460Filter = _theDevice.CreateMainFirmwareFilePattern();
            if(!string.IsNullOrEmpty(co460Filter))
            {
               fileNameFilters.Add(new FileFilter(CeMainFileFilterName, co460Filter));
            }
         }

         // When the Bll4 subdevice reports no application version info, no Bll4 filters are added.
         ApplicationVersionInfo bll4AppInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
         if(bll4AppInfo != null)
         {
            // The composite format pads Release to two digits and appends four wildcard
            // characters; for example Release 4 gives "04????", so the SD605 pattern becomes
            // "KM04????.o70".
            String release = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", bll4AppInfo.Release);
            if(bll4AppInfo.DeviceType == "SD605")
            {
               fileNameFilters.Add(new FileFilter("SD605 firmware (KM*.o70)", "KM" + release+ ".o70"));
            }
            else if(bll4AppInfo.DeviceType == "SD705")
            {
               fileNameFilters.Add(new FileFilter("SD705 firmware (KX*.o70)", "KX" + release + ".o70"));
            }
            else if(bll4AppInfo.DeviceType == "SD805")
            {
               // SD805 and SD905 patterns ignore the release and accept any six characters, and
               // each adds a firmware, a bootloader and a script filter.
               fileNameFilters.Add(new FileFilter("SD805 firmware (KD*.o70)", "KD??????.o70"));
               fileNameFilters.Add(new FileFilter("SD805 bootloader (KD*.b70)", "KD??????.b70"));
               fileNameFilters.Add(new FileFilter("SD805 script (*.p70)", "????????????.p70"));
            }
            else if(bll4AppInfo.DeviceType == "SD905")
            {
               fileNameFilters.Add(new FileFilter("SD905 firmware (LD*.o70)", "LD??????.o70"));
               fileNameFilters.Add(new FileFilter("SD905 bootloader (LD*.b70)", "LD??????.b70"));
               fileNameFilters.Add(new FileFilter("SD905 script (*.p70)", "????????????.p70"));
            }
         }

         return fileNameFilters;
      }

      /// <summary>
      /// A file name is accepted when either the main device or the Bll4 subdevice accepts it.
      /// </summary>
      public Boolean IsFirmwareFileNameCorrect(String fileName)
      {
         // Both checks run before combining, so the Bll4 check is evaluated even when the main
         // check already passed.
         bool isOk1 = IsFirmwareFileNameCorrectMain(fileName);
         bool isOk2 = IsFirmwareFileNameCorrectBll4(fileName);
         return isOk1 || isOk2;
      }

      private Boolean IsFirmwareFileNameCorrectMain(String fileName)
      {
         return _theDevice.IsMainFirmwareFileNameCorrect(fileName);
      }

      /// <summary>
      /// Chooses the name rule by Bll4 device type. An unknown type or missing application version
      /// info returns false.
      /// </summary>
      private Boolean IsFirmwareFileNameCorrectBll4(String fileName)
      {
         bool isFirmwareFileNameCorrect = false;
         ApplicationVersionInfo appInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
         if(appInfo != null)
         {
            if(appInfo.DeviceType == "SD605")
            {
               isFirmwareFileNameCorrect = IsFirmwareFileNameCorrectSD605(fileName);
            }
            else if(appInfo.DeviceType == "SD705")
            {
               isFirmwareFileNameCorrect = IsFirmwareFileNameCorrectSD705(fileName);
            }
            else if(appInfo.DeviceType == "SD805")
            {
               isFirmwareFileNameCorrect = IsFirmwareFileNameCorrectSD805(fileName);
            }
            else if(appInfo.DeviceType == "SD905")
            {
               isFirmwareFileNameCorrect = IsFirmwareFileNameCorrectSD905(fileName);
            }
         }
         return isFirmwareFileNameCorrect;
      }

      /// <summary>
      /// Path.GetFileName strips the directory first, so "C:\fw\KM010203.o70" is tested as
      /// "KM010203.o70"; prefix and ending are both compared case-insensitively.
      /// </summary>
      private Boolean IsFirmwareFileNameCorrectSD605(String fileName)
      {
         bool isOk = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.StartsWith("KM", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }

         return isOk;
      }

      private Boolean IsFirmwareFileNameCorrectSD705(String fileName)
      {
         bool isOk = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.StartsWith("KX", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }

         return isOk;
      }

      /// <summary>
      /// Accepts KD-prefixed names ending in b70 or o70, and any name ending in p70 whatever its
      /// prefix.
      /// </summary>
      private Boolean IsFirmwareFileNameCorrectSD805(String fileName)
      {
         bool isOk = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }
         else if(shortFilename.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }
         else if(shortFilename.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
         {
            // A script name needs no KD prefix here, matching the "????????????.p70" filter
            // pattern.
            isOk = true;
         }

         return isOk;
      }

      /// <summary>
      /// Same rules as SD805 with the LD prefix, plus any name ending in s28.
      /// </summary>
      private Boolean IsFirmwareFileNameCorrectSD905(String fileName)
      {
         bool isOk = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.StartsWith("LD", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }
         else if(shortFilename.StartsWith("LD", StringComparison.OrdinalIgnoreCase) &&
            shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }
         else if(shortFilename.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
         {
            isOk = true;
         }
         else if(shortFilename.EndsWith("s28", StringComparison.OrdinalIgnoreCase))
         {
            // The s28 ending is accepted without a prefix check, and only for SD905.
            isOk = true;
         }

         return isOk;
      }

      /// <summary>
      /// Decides whether the device can process a firmware file: true when either the main or the
      /// Bll4 part can, with entry and result traced.
      /// </summary>
      public Boolean CanHandleFirmwareFile(String fileName)
      {
         Trace.Trace.Write("Co460DeviceSO.CanHandleFirmwareFile() entered - '" + fileName + "'",
            TraceLevel.Verbose,
            "Co460",
            "CDL");

         // Both checks are evaluated before combining, so the Bll4 rule runs for every file.
         bool canHandleFirmware1 = CanHandleFirmwareFileMain(fileName);
         bool canHandleFirmware2 = CanHandleFirmwareFileBll4(fileName);
         Boolean canHandleFirmware = canHandleFirmware1 || canHandleFirmware2;

         Trace.Trace.Write("Co460DeviceSO.CanHandleFirmwareFile() finished - '" + canHandleFirmware + "'",
            TraceLevel.Verbose,
            "Co460",
            "CDL");

         return canHandleFirmware;
      }

      private Boolean CanHandleFirmwareFileMain(String fileName)
      {
         return IsFirmwareFileNameCorrectMain(fileName);
      }

      /// <summary>
      /// Only SD805 and SD905 have file rules; for any other Bll4 type this returns true for every
      /// file name, and it returns false when the Bll4 application version info is missing.
      /// </summary>
      private Boolean CanHandleFirmwareFileBll4(String fileName)
      {
         bool canHandleFirmware = false;
         if(_theDevice.Bll4Device.ApplicationVersionInfo != null)
         {
            if(_theDevice.Bll4Device.ApplicationVersionInfo.DeviceType == "SD805")
            {
               canHandleFirmware = CanHandleFirmwareFileSD805(fileName);
            }
            else if(_theDevice.Bll4Device.ApplicationVersionInfo.DeviceType == "SD905")
            {
               canHandleFirmware = CanHandleFirmwareFileSD905(fileName);
            }
            else
            {
               canHandleFirmware = true;
            }
         }
         return canHandleFirmware;
      }

      /// <summary>
      /// Bootloader (b70) and application (o70) files always pass; script (p70) files pass only if
      /// the bootloader version info exists and is at least 1.0.6. For example bootloader 1.0.5
      /// rejects a .p70 file; other endings return false.
      /// </summary>
      private Boolean CanHandleFirmwareFileSD805(String fileName)
      {
         bool canHandleFirmware = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
         {
            canHandleFirmware = true;
         }
         else if(shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            canHandleFirmware = true;
         }
         else if(shortFilename.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
         {
            // Without bootloader version info the script file is rejected, since the version
            // cannot be compared.
            if(_theDevice.Bll4Device.BootloaderVersionInfo != null)
            {
               // check for dynamic access capability support
               if(_theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6))
               {
                  canHandleFirmware = true;
               }
            }
         }

         return canHandleFirmware;
      }

      /// <summary>
      /// Same rules as SD805, with s28 files also accepted without any version condition.
      /// </summary>
      private Boolean CanHandleFirmwareFileSD905(String fileName)
      {
         bool canHandleFirmware = false;

         String shortFilename = System.IO.Path.GetFileName(fileName);
         if(shortFilename.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
         {
            canHandleFirmware = true;
         }
         else if(shortFilename.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
         {
            canHandleFirmware = true;
         }
         else if(shortFilename.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
         {
            if(_theDevice.Bll4Device.BootloaderVersionInfo != null)
            {
               // check for dynamic access capability support
               if(_theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6))
               {
                  canHandleFirmware = true;
               }
            }
         }
         else if(shortFilename.EndsWith("s28", StringComparison.OrdinalIgnoreCase))
         {
            canHandleFirmware = true;
         }

         return canHandleFirmware;
      }

      /// <summary>
      /// Gathers all candidate updates in a directory: main device entries first, then Bll4 entries
      /// in boot, application and script order.
      /// </summary>
      public Collection<FirmwareUpdate> CollectFirmwareUpdate(String directoryName, System.IO.SearchOption searchOption)
      {
         // A null or empty directory gives ArgumentNullException; a directory that does not exist
         // gives ArgumentException.
         if(String.IsNullOrEmpty(directoryName))
         {
            throw new ArgumentNullException("directoryName");
         }
         if(!System.IO.Directory.Exists(directoryName))
         {
            throw new ArgumentException("directoryName");
         }

         Collection<FirmwareUpdate> collectUpdates = new Collection<FirmwareUpdate>();

         // CollectFirmwareUpdateMain throws InvalidOperationException when the main device has no
         // application version info, and that exception leaves this method unhandled.
         Collection<FirmwareUpdate> updatesMain = CollectFirmwareUpdateMain(directoryName, searchOption);
         foreach(FirmwareUpdate fuMain in updatesMain)
         {
            collectUpdates.Add(fuMain);
         }

         Collection<FirmwareUpdate> updatesBll4 = CollectFirmwareUpdateBll4(directoryName, searchOption);
         foreach(FirmwareUpdate fuBll4 in updatesBll4)
         {
            collectUpdates.Add(fuBll4);
         }

         return collectUpdates;
      }

      /// <summary>
      /// Searches for main firmware files with the prefix taken from the main device type and a
      /// release wildcard pattern, handing the minimum and installed versions to DeviceHelper.
      /// </summary>
      private Collection<FirmwareUpdate> CollectFirmwareUpdateMain(String directoryName, System.IO.SearchOption searchOption)
      {
         #region preconditions
         if(_theDevice.ApplicationVersionInfo == null)
         {
            throw new InvalidOperationException("the main device 'application version info' does not exist");
         }
         #endregion

         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         ApplicationVersionInfo applInfo = _theDevice.ApplicationVersionInfo;

         // Device types other than the two names leave the prefix empty, and the method then
         // returns an empty collection without searching.
         string prefix = string.Empty;
         if(applInfo.DeviceType == "Coder Basic")
         {
            prefix = "CB";
         }
         else if(applInfo.DeviceType == "Coder Unlimited")
         {
            prefix = "CE";
         }

         string suffix = ".o60";

         if(!string.IsNullOrEmpty(prefix))
         {
            // The minimum version stays 0.0.0 unless AppMode is at least 4. Then HwVersion 7 sets
            // 7.9.0, and HwVersion 3 or 5 sets 3.13.0; for example AppMode 4 with HwVersion 5
            // gives 3.13.0, and any other HwVersion keeps 0.0.0.
            Version minFwVersion = new Version(0, 0, 0);
            if(applInfo.AppMode >= 4)
            {
               if(applInfo.HwVersion == 7)
               {
                  minFwVersion = new Version(7, 9, 0);
               }
               else if(applInfo.HwVersion == 3
                    || applInfo.HwVersion == 5)
               {
                  minFwVersion = new Version(3, 13, 0);
               }
            }

            // Release 2 becomes "02????*": two padded digits, four single-character wildcards,
            // then a trailing star that the Bll4 patterns do not have.
            String release = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????*", applInfo.Release);
            // The installed firmware version is passed alongside the minimum so DeviceHelper can
            // relate each file version to what is installed.
            Version releaseFwVersion = applInfo.FwVersion;

            updates = DeviceHelper.CollectFirmwareUpdate(applInfo.DeviceType, directoryName, prefix, release, suffix, searchOption,
                                                         minFwVersion, releaseFwVersion);
         }

         return updates;
      }

      /// <summary>
      /// Combines the three Bll4 searches; it throws InvalidOperationException when the device has
      /// no Bll4 subdevice.
      /// </summary>
      private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4(String directoryName, System.IO.SearchOption searchOption)
      {
         #region preconditions
         if(_theDevice.Bll4Device == null)
         {
            throw new InvalidOperationException("bll4 subdevice must not be null.");
         }
         #endregion

         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         // Each search applies its own conditions and returns an empty collection when they are
         // not met, so the combined result may hold any mix of the three kinds.
         Collection<FirmwareUpdate> updatesBoot = CollectFirmwareUpdateBll4Boot(directoryName, searchOption);
         Collection<FirmwareUpdate> updatesAppl = CollectFirmwareUpdateBll4Appl(directoryName, searchOption);
         Collection<FirmwareUpdate> updatesScript = CollectFirmwareUpdateBll4Script(directoryName, searchOption);

         foreach(FirmwareUpdate fu in updatesBoot)
         {
            updates.Add(fu);
         }
         foreach(FirmwareUpdate fu in updatesAppl)
         {
            updates.Add(fu);
         }
         foreach(FirmwareUpdate fu in updatesScript)
         {
            updates.Add(fu);
         }

         return updates;
      }

      /// <summary>
      /// Searches for Bll4 bootloader files (.b70) tagged with subdevice id 11; it returns an empty
      /// collection when bootloader info is missing or no prefix can be formed.
      /// </summary>
      private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Boot(String directoryName, System.IO.SearchOption searchOption)
      {
         #region preconditions
         if(_theDevice.Bll4Device == null)
         {
            throw new InvalidOperationException("bll4 subdevice must not be null.");
         }
         #endregion

         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         BootloaderVersionInfo bootVersionInfo = _theDevice.Bll4Device.BootloaderVersionInfo;
         if(bootVersionInfo != null)
         {
            string prefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(bootVersionInfo);
            if(!string.IsNullOrEmpty(prefix))
            {
               // Same two-digit release pattern as the other Bll4 searches; for example Release 1
               // gives "01????".
               string release = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", bootVersionInfo.Release);
               Version fwVersion = bootVersionInfo.FwVersion;
               // The minor number is raised by 9 before the search; for example an installed
               // bootloader 1.0.6 is passed as 1.9.6.
               fwVersion = new Version(fwVersion.Major, fwVersion.Minor + 9, fwVersion.Build);
               updates = DeviceHelper.CollectFirmwareUpdate(bootVersionInfo.DeviceType + " Boot", 11, prefix, release, ".b70", directoryName,
                                                            searchOption, fwVersion);
            }
         }
         return updates;
      }

      /// <summary>
      /// Searches for Bll4 application files (.o70) with subdevice id 11, using the application
      /// version info for prefix, release and version. Missing info or an empty prefix gives an
      /// empty collection.
      /// </summary>
      private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Appl(String directoryName, System.IO.SearchOption searchOption)
      {
         #region preconditions
         if(_theDevice.Bll4Device == null)
         {
            throw new InvalidOperationException("bll4 subdevice must not be null.");
         }
         #endregion

         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         ApplicationVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
         if(applVersionInfo != null)
         {
            string prefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(applVersionInfo);
            if(!string.IsNullOrEmpty(prefix))
            {
               string release = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", applVersionInfo.Release);
               Version fwVersion = applVersionInfo.FwVersion;
               updates = DeviceHelper.CollectFirmwareUpdate(applVersionInfo.DeviceType + " Appl", 11, prefix, release, ".o70",
                                                            directoryName, searchOption, fwVersion);
            }
         }

         return updates;
      }

      /// <summary>
      /// Searches for Bll4 script packages (.p70) with subdevice id 11. All conditions must hold:
      /// application info present, bootloader info present with version at least 1.0.6, and device
      /// type SD805 or SD905; otherwise the result is empty.
      /// </summary>
      private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Script(String directoryName, System.IO.SearchOption searchOption)
      {
         #region preconditions
         if(_theDevice.Bll4Device == null)
         {
            throw new InvalidOperationException("bll4 subdevice must not be null.");
         }
         #endregion

         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         if(_theDevice.Bll4Device.ApplicationVersionInfo != null)
         {
            string deviceType = _theDevice.Bll4Device.ApplicationVersionInfo.DeviceType;

            if(_theDevice.Bll4Device.BootloaderVersionInfo != null)
            {
               // check for dynamic access capability support
               if(_theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6))
               {
                  // The type comparison ignores case here, unlike the exact == comparisons used by
                  // the filters and name checks.
                  if(deviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase)
                  || deviceType.Equals("SD905", StringComparison.OrdinalIgnoreCase))
                  {
                     // With no installed script package the minimum version is 0.0.0; otherwise
                     // the installed package version is the minimum.
                     Version minScriptPackageVersion = new Version(0, 0, 0);
                     if(_theDevice.Bll4Device.ScriptPackageVersionInfo != null)
                     {
                        minScriptPackageVersion = _theDevice.Bll4Device.ScriptPackageVersionInfo.PackageVersion;
                     }
                     // Prefix and release are pure wildcards, so any six-character prefix and
                     // six-character release match; the installed package prefix is applied later
                     // in FilterFirmwareUpdateBll4.
                     updates = DeviceHelper.CollectFirmwareUpdate(deviceType + " Script", 11, "??????", "??????", ".p70", directoryName,
                                                                  searchOption, minScriptPackageVersion);
                  }
               }
            }
         }

         return updates;
      }

      /// <summary>
      /// Searches all subdirectories and compares file versions against installed versions.
      /// </summary>
      public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory)
      {
         return CheckFirmwareUpdate(directory, System.IO.SearchOption.AllDirectories);
      }

      /// <summary>
      /// Uses the given search depth and compares against installed versions (useDirectoryVersion
      /// false).
      /// </summary>
      public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, System.IO.SearchOption searchOption)
      {
         return CheckFirmwareUpdate(directory, searchOption, false);
      }

      /// <summary>
      /// Returns the updates to apply: at most one main update, followed by whatever the Bll4
      /// subdevice's own filter selects. With useDirectoryVersion true, files are chosen by highest
      /// file version even if not newer than the installed one.
      /// </summary>
      public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, System.IO.SearchOption searchOption, bool useDirectoryVersion)
      {
         Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

         // collect fws from directory
         Collection<FirmwareUpdate> collectUpdates = CollectFirmwareUpdate(directory, searchOption);

         // filter for main fw update, since one new version is enough (there is only one main subdevice)
         FirmwareUpdate fwu = FilterFirmwareUpdateMain(collectUpdates, "o60", useDirectoryVersion);
         // A null result means no main file qualified, and no main entry is added.
         if(fwu != null)
         {
            updates.Add(fwu);
         }

         // filter for bll4 fw updates, a new version (for each valid filename) is required to update the bll4 subdevice
         FirmwareUpdate fwuBll4Boot = FilterFirmwareUpdateBll4(collectUpdates, "b70", useDirectoryVersion);
         // The boot, application and script candidates are each picked separately, and any of them
         // may be null.
         FirmwareUpdate fwuBll4Appl = FilterFirmwareUpdateBll4(collectUpdates, "o70", useDirectoryVersion);
         // The script candidate is limited to files starting with the installed package prefix;
         // with no installed package info it is null.
         FirmwareUpdate fwuBll4Script = FilterFirmwareUpdateBll4(collectUpdates, _theDevice.Bll4Device.ScriptPackageVersionInfo, useDirectoryVersion);
         ApplicationVersionInfo appInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
         ScriptPackageVersionInfo scriptInfo = _theDevice.Bll4Device.ScriptPackageVersionInfo;
         // The final Bll4 choice belongs to the subdevice, which also receives the full collection
         // and the installed version info, so these picks are inputs rather than the result.
         foreach(FirmwareUpdate fu in _theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(appInfo, scriptInfo, fwuBll4Boot, fwuBll4Appl, fwuBll4Script, collectUpdates))
         {
            updates.Add(fu);
         }

         return updates;
      }

      /// <summary>
      /// Picks one main update from entries with no SubDeviceId whose name ends with the extension,
      /// keeping the highest FileVersion; ties keep the first found because the comparison is
      /// strict.
      /// </summary>
      private FirmwareUpdate FilterFirmwareUpdateMain(Collection<FirmwareUpdate> fus, String fileExtension, Boolean useDirectoryVersion)
      {
         FirmwareUpdate fwUpdate = null;
         FirmwareUpdate addedFwUpdate = null;

         foreach(FirmwareUpdate fu in fus)
         {
            // Main device entries carry no SubDeviceId; every Bll4 entry has one and is skipped
            // here.
            if(!fu.SubDeviceId.HasValue)
            {
               if(fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
               {
                  // With BootKernel set, a file equal to the installed version still qualifies
                  // when comparing against installed versions, so the same version can be
                  // reinstalled.
                  if(_theDevice.ApplicationVersionInfo.BootKernel)
                  {
                     if(!useDirectoryVersion && fu.FileVersion >= fu.InstalledFirmwareVersion)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                     else if(useDirectoryVersion == true)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                  }
                  else
                  {
                     // Without BootKernel only strictly newer files qualify. For example installed
                     // 3.13.0 with files 3.13.0 and 3.14.0 keeps 3.14.0.
                     if(!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                     else if(useDirectoryVersion == true)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                  }
               }
            }
         }
         // The final check treats the two modes differently: with BootKernel the chosen file is
         // always returned, otherwise only when its version differs from the installed one. For
         // example useDirectoryVersion true with only a 3.13.0 file over installed 3.13.0 returns
         // null.
         if(addedFwUpdate != null)
         {
            if(_theDevice.ApplicationVersionInfo.BootKernel)
            {
               fwUpdate = addedFwUpdate;
            }
            else
            {
               if(addedFwUpdate.FileVersion != addedFwUpdate.InstalledFirmwareVersion)
               {
                  fwUpdate = addedFwUpdate;
               }
            }
         }

         return fwUpdate;
      }

      /// <summary>
      /// Picks the highest version among subdevice 11 entries with the given extension. Without
      /// useDirectoryVersion only strictly newer files qualify; with it any version qualifies.
      /// </summary>
      private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String fileExtension, Boolean useDirectoryVersion)
      {
         FirmwareUpdate fwUpdate = null;
         FirmwareUpdate addedFwUpdate = null;

         foreach(FirmwareUpdate fu in fus)
         {
            if(fu.SubDeviceId.HasValue)
            {
               // Only entries tagged with subdevice id 11 are considered here; other ids are
               // skipped.
               if(fu.SubDeviceId.Value == 11)
               {
                  if(fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                  {
                     if(!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                     else if(useDirectoryVersion == true)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                  }
               }
            }
         }
         if(addedFwUpdate != null)
         {
            // A candidate equal to the installed version is dropped. With useDirectoryVersion true
            // a lower version can still be returned; for example installed 2.0 with only a 1.5
            // file returns 1.5.
            if(addedFwUpdate.FileVersion != addedFwUpdate.InstalledFirmwareVersion)
            {
               fwUpdate = addedFwUpdate;
            }
         }

         return fwUpdate;
      }

      /// <summary>
      /// Without installed script package info no script update is selected; otherwise the search
      /// is limited to names starting with the installed package prefix and ending in p70.
      /// </summary>
      private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, Boolean useDirectoryVersion)
      {
         FirmwareUpdate fwUpdate = null;
         if(srcriptVersionInfo != null)
         {
            String filePrefix = srcriptVersionInfo.PackagePrefix;
            fwUpdate = FilterFirmwareUpdateBll4(fus, filePrefix, "p70", useDirectoryVersion);
         }
         return fwUpdate;
      }

      /// <summary>
      /// Works like the extension-only overload, but a name must also start with filePrefix; both
      /// tests ignore case.
      /// </summary>
      private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String filePrefix, String fileExtension, Boolean useDirectoryVersion)
      {
         FirmwareUpdate fwUpdate = null;
         FirmwareUpdate addedFwUpdate = null;

         foreach(FirmwareUpdate fu in fus)
         {
            if(fu.SubDeviceId.HasValue)
            {
               if(fu.SubDeviceId.Value == 11)
               {
                  // The prefix and ending are tested on FileName, so a candidate must match both
                  // to be considered at all.
                  if(fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase)
                  && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                  {
                     if(!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                     else if(useDirectoryVersion == true)
                     {
                        if(addedFwUpdate == null || fu.FileVersion > addedFwUpdate.FileVersion)
                        {
                           addedFwUpdate = fu;
                        }
                     }
                  }
               }
            }
         }
         if(addedFwUpdate != null)
         {
            if(addedFwUpdate.FileVersion != addedFwUpdate.InstalledFirmwareVersion)
            {
               fwUpdate = addedFwUpdate;
            }
         }

         return fwUpdate;
      }

      #endregion
   }
}
