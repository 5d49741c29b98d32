using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Common;
using Trace = TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;

namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketHandler : IDisposable
    {
        #region public member functions

        /// <summary>
        /// Retrieves the version from the coding device.
        /// </summary>
        /// <returns>The coding device version.</returns>
        public Version RetrieveCodingDeviceVersion()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            // Each retrieval below follows the same rule: a missing producer throws
            // InvalidOperationException before any device access, and device errors are traced and
            // rethrown, wrapped when a wrapper is produced.
            Version result = null;

            try
            {
                result = _ticketProducer.RetrieveCodingDeviceVersion();
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.RetrieveCodingDeviceVersion() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                // WrapAndTraceException may return null; then the original exception is rethrown
                // with its stack trace intact instead of being wrapped.
                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }


        /// <summary>
        /// Retrieves the version from the coding device.
        /// </summary>
        /// <returns>The coding device version.</returns>
        public String RetrieveCodingDeviceVersionString()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            String result = String.Empty;

            try
            {
                result = _ticketProducer.RetrieveCodingDeviceVersionString();
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.RetrieveCodingDeviceVersionString() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the serial number from the coding device.
        /// </summary>
        /// <returns>The coding device serial number.</returns>
        public string RetrieveCodingDeviceSerialNumber()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            string result = string.Empty;

            try
            {
                result = _ticketProducer.RetrieveCodingDeviceSerialNumber();
            }
            catch (Exception ex)
            {
                string errText = "TicketHandler.RetrieveCodingDeviceSerialNumber() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the tray count from the coding device.
        /// </summary>
        /// <returns>The tray count.</returns>
        [Obsolete("use method 'RetrieveCodingDeviceCapabilities()' instead!")]
        public int RetrieveCodingDeviceTrayCount()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            int result = 0;

            try
            {
                result = _ticketProducer.RetrieveCodingDeviceTrayCount();
            }
            catch (Exception ex)
            {
                string errText = "TicketHandler.RetrieveCodingDeviceTrayCount() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the hardware information (wireless or cable connected) from the coding device.
        /// </summary>
        /// <returns>True, if the coding device is wireless connected - otherwise false.</returns>
        public bool RetrieveCodingDeviceHasWirelessConnection()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_ticketProducer.Device == null)
                throw new InvalidOperationException("Coding device must be defined.");

            bool result = false;
            // A device that does not implement IUpdatable is reported as not wireless rather than
            // as an error.
            IUpdatable iUpdatable = _ticketProducer.Device as IUpdatable;
            if(iUpdatable != null)
                result = iUpdatable.IsWirelessConnection();

            return result;
        }

        /// <summary>
        /// Looks in the directory for firmware files newer than the coding device's firmware.
        /// A device that does not implement IUpdatable has no updates.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckCodingDeviceFirmwareUpdate(string directory)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_ticketProducer.Device == null)
                throw new InvalidOperationException("Coding device must be defined.");

            IUpdatable iUpdatable = _ticketProducer.Device as IUpdatable;
            if (iUpdatable == null)
                return new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
            return iUpdatable.CheckFirmwareUpdate(directory);
        }

        /// <summary>
        /// Loads the firmware file into the coding device (into the sub device the update names, if any).
        /// </summary>
        public void UpdateCodingDeviceFirmware(string fileName, int? subDeviceId)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            IUpdatable iUpdatable = _ticketProducer.Device as IUpdatable;
            if (iUpdatable == null)
                throw new InvalidOperationException("Coding device must be updatable.");
            if (subDeviceId.HasValue)
                iUpdatable.UpdateFirmware(fileName, subDeviceId.Value);
            else
                iUpdatable.UpdateFirmware(fileName);
        }

        /// <summary>
        /// Determines whether the coding device implements a specific interface type.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns>True, if the coding device supports the given type - otherwise false.</returns>
        public bool CodingDeviceSupportsInterface(Type interfaceType)
        {
            if (interfaceType == null)
                throw new ArgumentNullException("interfaceType");
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_ticketProducer.Device == null)
                throw new InvalidOperationException("Coding device must be defined.");

            // The match is by simple interface name only, not by full type, so an unrelated
            // interface with the same name in another namespace also counts as supported.
            return _ticketProducer.Device.GetType().GetInterface(interfaceType.Name) != null;
        }

        /// <summary>
        /// Retrieves the capabilities from the coding device.
        /// </summary>
        /// <returns>The capbilities instance.</returns>
        public DeviceCapabilities RetrieveCodingDeviceCapabilities()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            DeviceCapabilities result = null;
            try
            {
                result = _ticketProducer.RetrieveCodingDeviceCapabilities();
            }
            catch (Exception ex)
            {
                string errText = "TicketHandler.RetrieveCodingDeviceCapabilities() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the xml data from the coding device.
        /// </summary>
        /// <returns>The xml data.</returns>
        public string RetrieveCodingDeviceXmlData()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("Ticket producer must be defined.");

            string result = null;
            try
            {
                result = _ticketProducer.RetrieveCodingDeviceXmlData();
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.RetrieveCodingDeviceXmlData() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Waits until coding device is initialized (powered off).
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        /// <returns>True if initialized.</returns>
        public bool WaitUntilCodingDeviceIsInitialized(int timeout)
        {
            bool result = false;
            try
            {
                // Without a ticket producer this returns false at once instead of throwing, unlike
                // the other device methods.
                if (_ticketProducer != null)
                {
                    DateTime startTimStamp = DateTime.Now;

                    do
                    {
                        //testen, ob der Coding Device schon initialisiert ist.
                        try
                        {
                            // Initialized means the device reports a known power state (a device
                            // reports Unknown until it is initialized); a failed status query keeps
                            // the loop polling until the timeout.
                            if (_ticketProducer.RetrieveCodingDeviceStatus() != PowerState.Unknown)
                            {
                                result = true;
                                break;
                            }
                        }
                        catch
                        {
                            //einfach weitermachen...
                        }

                        // DoEvents keeps the Windows Forms message loop running while this method
                        // blocks the calling thread, so the UI stays responsive during the wait;
                        // it also lets other UI event handlers run re-entrantly in the middle of
                        // this call.
                        System.Windows.Forms.Application.DoEvents();
                        // The short sleep keeps the poll from spinning; each pass costs one status
                        // query plus about 11 ms, so a timeout of 1000 gives roughly 80 to 90
                        // queries.
                        System.Threading.Thread.Sleep(11);
                    } while (!TimeHelper.IsTimeExpired(startTimStamp, timeout));
                }
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.WaitUntilCodingDeviceIsInitialized() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Does a given functionality and ticket media type are supported by the runtime device (e.g. printers, coding devices).
        /// </summary>
        /// <param name="requestedFunctionality">The requested functionality<see cref="DeviceFunction"/></param>
        /// <param name="requestedTicketMediaType">The requested ticket media type<see cref="TicketMediaType"/></param>
        /// <returns>True, if the functionality is available otherwise false.</returns>
        public bool CodingDeviceProvidesFunctionality(DeviceFunction requestedFunctionality, TicketMediaType requestedTicketMediaType)
        {
            // Unlike the other device queries, this does not check the producer or device for null
            // first; either being null surfaces as a NullReferenceException.
            return _ticketProducer.Device.Capabilities.HasFunctionality(requestedFunctionality, requestedTicketMediaType);
        }

        /// <summary>
        /// Starts a cleaning cycle on the coding device.
        /// </summary>
        /// <remarks>This function uses the default timeout value to pull in the ticket (7.0s).</remarks>
        public void CodingDeviceStartCleaningCycle()
        {
            CodingDeviceStartCleaningCycle(7000);
        }

        /// <summary>
        /// Starts a cleaning cycle on the coding device.
        /// </summary>
        /// <param name="ticketFeedTimeout">The ticket feed timeout in milliseconds.</param>
        public void CodingDeviceStartCleaningCycle(int ticketFeedTimeout)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_ticketProducer.Device == null)
                throw new InvalidOperationException("Coding device must be defined.");

            ICleanable cleanableDev = _ticketProducer.Device as ICleanable;
            if (cleanableDev == null)
                throw new InvalidOperationException("Device is not a cleanable one.");

            Trace.Trace.Write("TicketHandler.StartCodingDeviceCleaningCycle() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                // Claim and CheckClaimed come before the device call so the cycle never starts on
                // a device this handler does not hold; Release in finally runs even when Claim
                // itself fails.
                _ticketProducer.Claim();
                _ticketProducer.CheckClaimed();
                cleanableDev.StartCleaningCycle(ticketFeedTimeout);
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.StartCodingDeviceCleaningCycle() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }
            finally
            {
                // Release runs on every path, including after the wrapped exception is thrown, so
                // a failed cycle does not leave the producer claimed.
                _ticketProducer.Release();
            }

            Trace.Trace.Write("TicketHandler.StartCodingDeviceCleaningCycle() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }


        /// <summary>
        /// Starts a calibration cycle on the coding device.
        /// </summary>
        /// <remarks>This function uses the default timeout value to pull in the ticket (7.0s).</remarks>
        public void CodingDeviceStartCalibrationCycle()
        {
            CodingDeviceStartCalibrationCycle(7000);
        }

        /// <summary>
        /// Starts a calibration cycle on the coding device.
        /// </summary>
        /// <param name="ticketFeedTimeout">The ticket feed timeout in milliseconds.</param>
        public void CodingDeviceStartCalibrationCycle(int ticketFeedTimeout)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_ticketProducer.Device == null)
                throw new InvalidOperationException("Coding device must be defined.");

            ICo460Device co460Dev = _ticketProducer.Device as ICo460Device;
            if (co460Dev == null)
                throw new InvalidOperationException("Device is not a co460 device.");

            Trace.Trace.Write("TicketHandler.CodingDeviceStartCalibrationCycle() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                // Same claim, check and release order as the cleaning cycle; the calibration cycle
                // is only offered by ICo460Device implementations.
                _ticketProducer.Claim();
                _ticketProducer.CheckClaimed();
                co460Dev.StartCalibrationCycle(ticketFeedTimeout);
            }
            catch (Exception ex)
            {
                String errText = "TicketHandler.CodingDeviceStartCalibrationCycle() failed";
                Exception wrappedEx = SalesServiceManager.WrapAndTraceException(
                    ex, SalesServiceManager.AnalyzeException(ex), errText, null);

                if (wrappedEx != null)
                    throw wrappedEx;
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Trace.Write("TicketHandler.CodingDeviceStartCalibrationCycle() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Adds currency and price attributes values to an attribute collection. 
        /// The currency and price values are needed to pass to <see cref="CreatePermission (Contractor contractor, TicketProduct ticketProduct, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes, DateTime permissionStartDate, DataCarrier dataCarrier)">CreatePermission()</see>.
        /// </summary>
        /// <param name="attributesCollection">The attributes collection (use tariffrules attributes..., guaranted default value is null)</param>
        /// <param name="catalog">The inventory catalog category (guaranted default value is null)</param>
        /// <param name="price">The price (eg 12.90)</param>
        /// <param name="currency">The currency (eg "CHF")</param>
        public static void AttributesCollectionAddPriceAndCurrency(
            ObjectAttributesCollection attributesCollection,
            Catalog catalog,
            Decimal price,
            String currency)
        {
            //attributesCollection darf nicht null sein
            if (attributesCollection == null)
                throw new ArgumentNullException("attributesCollection");

            //catalog darf nicht null sein
            if (catalog == null)
                throw new ArgumentNullException("catalog");

            //currency darf nicht null sein
            if (currency == null)
                throw new ArgumentNullException("currency");

            //Pruefen, ob Default AttributeType gueltig ist
            AttributeType sType = catalog.DefaultStringAttributeType;
            if (sType == null)
                throw new InvalidOperationException(
                    "The 'default string attribute type' could not retrieved from catalog! ");

            //PRICE-Attribut pruefen, falls nicht vorhanden, Attributinstanz erstellen
            AttributeInstance attrInstPrice = null;
            foreach (AttributeInstance attrInst in attributesCollection)
            {
                // The key is matched with its trailing space, the same form it is written with
                // below; an existing attribute whose key lacks that space is not found, and a
                // second price attribute gets added.
                if (attrInst.Key == "OCC_PRICE ")
                {
                    attrInstPrice = attrInst;
                    break;
                }
            }

            // An existing price attribute is left untouched, so the price argument is ignored when
            // the collection already carries one; calling this twice adds nothing the second time.
            if (attrInstPrice == null)
            {
                //wandle in Rappen um, Bruchteile von Rappen werden abgeschnitten
                Int32 price_rappen = (Int32)(price * 100);
                // The amount is stored as a string of whole hundredths, truncated rather than
                // rounded: 12.90 becomes "1290", 12.999 becomes "1299", and -0.015 becomes "-1". A
                // price above about 21474836.47 overflows the Int32 cast and throws.
                var price_round = price_rappen.ToString();
                AttributeInstance priceAttributeInstance =
                    sType.CreateAttribute(price_round);

                //Als Name und Key "OCC_PRICE" angeben.
                priceAttributeInstance.Key = "OCC_PRICE ";
                // The Name is stored without the trailing space, while the Key keeps it; lookups
                // in this method go by Key only.
                priceAttributeInstance.Name = "OCC_PRICE";

                //Als variables Attribute angeben
                priceAttributeInstance.IsVariable = true;

                //Attribut zum Attributs-Collction hinzufuegen
                attributesCollection.Add(priceAttributeInstance);
            }

            //CURRENCY-Attribut pruefen, falls nicht vorhanden, Attributinstanz erstellen
            AttributeInstance attrInstCurrency = null;
            foreach (AttributeInstance attrInst in attributesCollection)
            {
                // As with the price, the key is compared including its trailing space, and an
                // existing currency attribute wins over the currency argument.
                if (attrInst.Key == "OCC_CURRENCY ")
                {
                    attrInstCurrency = attrInst;
                    break;
                }
            }

            if (attrInstCurrency == null)
            {
                AttributeInstance currencyAttributeInstance = sType.CreateAttribute(currency);

                //Als Name und Key "OCC_CURRENCY" angeben.
                currencyAttributeInstance.Key = "OCC_CURRENCY ";
                currencyAttributeInstance.Name = "OCC_CURRENCY";

                //Als variables Attribute angeben
                currencyAttributeInstance.IsVariable = true;

                //Attribut zum Attributs-Collction hinzufuegen
                attributesCollection.Add(currencyAttributeInstance);
            }
        }

        /// <summary>
        /// Removes the entty from PendingOrder.
        /// </summary>
        /// <param name="ticketItemId">The ticket item identifier.</param>
        public void RemovePermissionFromPendingOrder(Guid ticketItemId)
        {
            Trace.Trace.Write("TicketHandler.RemovePermissionFromPendingOrder() entered.", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                // An empty id is skipped silently, and a failure during removal is only traced as
                // a warning, so callers never see an exception from this method.
                if (ticketItemId != Guid.Empty)
                    _salesServiceManager.RemovePermissionFromPendingOrder(ticketItemId);
            }
            catch (Exception ex)
            {
                Trace.Trace.Write("TicketHandler.RemovePermissionFromPendingOrder() error: " + ex.Message, System.Diagnostics.TraceLevel.Warning, "TH", "OSS");
            }

            Trace.Trace.Write("TicketHandler.RemovePermissionFromPendingOrder() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Logs the ticket production.
        /// </summary>
        /// <remarks>The entry of the ticket item will be saved in the PendingOrder log.</remarks>
        /// <param name="permission">The permission.</param>
        /// <returns>The orderlog id</returns>
        public Guid CommitTicketProduction(PermissionData permission)
        {
            return _salesServiceManager.CommitTicketProduction(permission);            
        }

        /// <summary>
        /// Logs the ticket production.
        /// </summary>
        /// <remarks>The entry of the ticket item will be saved in the PendingOrder log.</remarks>
        /// <param name="permission">The permission.</param>
        /// <returns>
        /// Tuple(Item1:OrderLogID, Item2: ServerCallMeasurement)
        /// </returns>
        public Tuple<Guid, TorvoZo.Oss.ServiceCommon.ServerCallMeasurement> CommitTicketProductionReturnMeasurement(
            PermissionData permission
            )
        {
            return _salesServiceManager.CommitTicketProductionReturnMeasurement(permission);
        }        

        /// <summary>
        /// Revokes the online spooled permission.
        /// </summary>
        /// <param name="permission">The permission data.</param>
        /// <param name="cause">The cause of exception (eg TorvoZo.Oss.PaymentShifts.PaymentPosAgentDisconnectedException).</param>
        public void RevokeSinglePermission(PermissionData permission, Exception cause)
        {
            // The permission argument is dereferenced for the trace, so null fails before the
            // revocation is attempted.
            Trace.Trace.Write(
                "TicketHandler.RevokeSinglePermission() entered - id=" + permission.Id, 
                System.Diagnostics.TraceLevel.Verbose, 
                "TH", 
                "OSS"
                );

            //DataCarrier & StatusEvent
            this.SalesServiceManager.RevokeSinglePermission(permission, cause);

            Trace.Trace.Write(
                "TicketHandler.RevokeSinglePermission() finished", 
                System.Diagnostics.TraceLevel.Verbose, 
                "TH", 
                "OSS"
                );
        }

        /// <summary>
        /// Revokes the online spooled permission.
        /// </summary>
        /// <param name="permission">The permission data.</param>
        /// <param name="reason">The reason for the revocation.</param>
        public void RevokePermission(PermissionData permission, String reason)
        {
            this.SalesServiceManager.RevokePermission(permission.Id, reason);
        }


        /// <summary>
        /// Traces the create permission input values.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="productionInput"></param>
        /// <param name="dataCarrier"></param>
        /// <param name="ticketItemVersion"></param>
        private void TraceCreatePermissionInputValues(string prefix, TicketIssueOrder productionInput, DataCarrier dataCarrier, int ticketItemVersion, CreatePermissionAlgorithm createPermissionAlgo, TicketCodingMode? ticketCodingMode = null)
        {
            var sb = new StringBuilder();
            sb.Append("TicketIssueOrder: {");
            sb.Append($"OrderItem=\"{productionInput.TicketProduct.Name} - {productionInput.ConsumerCategory?.DisplayName} - {productionInput.PriceCategory?.DisplayName}\", ");
            sb.Append($"PermissionStartDate=\"{productionInput.PermissionStartDate}\", ");
            sb.Append($"Depot=\"{productionInput.IsDepotTicket}\"");
            // The separators put the closing quote of each value in front of the next field, so
            // the output is readable but is not strictly balanced quoting.
            if (dataCarrier != null) { sb.Append("\", DataCarrier=\""); sb.Append(dataCarrier.Xml); }
            sb.Append("\", ContractorId=\"");
            sb.Append(productionInput.ContractorId.ToString());
            sb.Append("\", ProductId=\"");
            sb.Append(productionInput.TicketProduct.Id.ToString());
            if (productionInput.ConsumerCategory != null) { sb.Append("\", ConsumerCategoryId=\""); sb.Append(productionInput.ConsumerCategory.Id.ToString()); }
            if (productionInput.PriceCategory != null) { sb.Append("\", PriceCategoryId=\""); sb.Append(productionInput.PriceCategory.Id.ToString()); }
            sb.Append("\"");
            if (productionInput.Attributes != null && productionInput.Attributes.Count > 0)
            {
                sb.Append(", AttributeNames: <");
                foreach (AttributeInstance ai in productionInput.Attributes)
                {
                    sb.Append(" \""); sb.Append(ai.FullName); sb.Append("\"");
                }

                sb.Append(" >");
            }
            sb.Append(", TicketItemId=\"");
            sb.Append(productionInput.TicketItem.Id.ToString());
            sb.Append("\", TicketItemVersion=\"");
            sb.Append(ticketItemVersion.ToString());
            sb.Append("\", Algorithm=\"");
            sb.Append(createPermissionAlgo.ToString());
            sb.Append("\"");
            if (ticketCodingMode != null)
            {
                sb.Append("\", TicketCodingMode=\"");
                sb.Append(ticketCodingMode.Value.ToString());
                sb.Append("\"");
            }

            sb.Append("}");

            Trace.Trace.Write(prefix + " - " + sb.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Traces the create permission output values.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="createPermResult"></param>
        private void TraceCreatePermissionOutput(string prefix, CreatePermissionResult createPermResult)
        {
            var sb = new StringBuilder();
            sb.Append("CreatePermissionOutput: {");
            if (createPermResult.DataCarrier != null) { sb.Append("DataCarrier=\""); sb.Append(createPermResult.DataCarrier.Xml); }
            if (createPermResult.Permission != null)
            {
                sb.Append("\", PermissionId=\"");
                sb.Append(createPermResult.Permission.Id.ToString());
                // ActiveFrom, ActiveTo and ValidTo are printed only when set; ValidFrom is tested
                // against null instead of HasValue.
                if (createPermResult.Permission.ActiveFrom.HasValue)
                {
                    sb.Append("\", PermissionActiveFrom=\"");
                    sb.Append(createPermResult.Permission.ActiveFrom.Value.ToString());
                }
                if (createPermResult.Permission.ActiveTo.HasValue)
                {
                    sb.Append("\", PermissionActiveTo=\"");
                    sb.Append(createPermResult.Permission.ActiveTo.Value.ToString());
                }
                if (createPermResult.Permission.ValidFrom != null)
                {
                    sb.Append("\", PermissionValidFrom=\"");
                    sb.Append(createPermResult.Permission.ValidFrom.ToString());
                }
                if (createPermResult.Permission.ValidTo.HasValue)
                {
                    sb.Append("\", PermissionValidTo=\"");
                    sb.Append(createPermResult.Permission.ValidTo.Value.ToString());
                }

                if (createPermResult.Permission.ValidInLocation != null && !string.IsNullOrEmpty(createPermResult.Permission.ValidInLocation.Name))
                {
                    sb.Append("\", PermissionValidInLocation=\"");
                    sb.Append(createPermResult.Permission.ValidInLocation.Name);
                }
                if (createPermResult.Permission.ValidInLocation != null && !string.IsNullOrEmpty(createPermResult.Permission.ValidInLocation.Description))
                {
                    sb.Append("\" Description=\"");
                    sb.Append(createPermResult.Permission.ValidInLocation.Description);
                }

                sb.Append("\", PermissionValidityCategory=\"");
                sb.Append(createPermResult.Permission.ValidityCategoryId.ToString());
                // The closing quote and brace are written only when a permission exists; otherwise
                // only the data carrier part is traced, left open.
                sb.Append("\"}");
            }

            
            Trace.Trace.Write(prefix + " - " + sb.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Extracts ticket coding mode if needed.
        /// </summary>
        /// <param name="createPermissionAlgo">The create permission algo.</param>
        /// <param name="productionInput">The production input.</param>
        /// <param name="dataCarrier">The data carrier.</param>
        /// <returns>With TicketCodingMode attribute filled CreatePermissionAlgorithm enum.</returns>
        private CreatePermissionAlgorithm ExtractTicketCodingMode(CreatePermissionAlgorithm createPermissionAlgo, TicketIssueOrder productionInput, DataCarrier dataCarrier)
        {
            // The coding mode attribute is only consulted for RFID identifications; every other
            // carrier keeps the algorithm passed in. This dereferences dataCarrier, so it must not
            // be null.
            if (dataCarrier.Identification != null && dataCarrier.Identification.IsRfidIdentification())
            {
                //Extract "TicketCodingMode" Product-Attribute for RFID tickets
                TicketCodingMode? codingMode = productionInput.TicketProduct.GetTicketCodingModeFromAttribute(productionInput.ConsumerCategory, productionInput.PriceCategory);
                if (codingMode != null)
                {
                    // Only the algorithm is switched here; the extracted coding mode value itself
                    // is traced but not returned.
                    createPermissionAlgo = CreatePermissionAlgorithm.TicketCodingMode;
                    Trace.Trace.Write($"TicketHandler.ExtractTicketCodingMode() - using 'TicketCodingMode.{codingMode.Value} for {dataCarrier.Identification}", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");                   
                }
                else
                    Trace.Trace.Write($"TicketHandler.ExtractTicketCodingMode() - using CreatePermissionAlgorithm.{createPermissionAlgo} for {dataCarrier.Identification}", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
            }
            else
                Trace.Trace.Write($"TicketHandler.ExtractTicketCodingMode() - using CreatePermissionAlgorithm.{createPermissionAlgo} for {dataCarrier.Identification}", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return createPermissionAlgo;
        }


        /// <summary>
        /// Creates the permission.
        /// </summary>
        /// <param name="contractor">The contractor.</param>
        /// <param name="ticketProduct">The ticket product.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="priceCategory">The price category.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="permissionStartDate">The permission start date.</param>
        /// <param name="dataCarrier">The data carrier.</param>
        /// <returns>The permission data <see cref="CreatePermissionResult"/></returns>
        public CreatePermissionResult CreatePermission(
            Contractor contractor,
            TicketProduct ticketProduct,
            Category consumerCategory,
            Category priceCategory,
            ObjectAttributesCollection attributes,
            DateTime permissionStartDate,
            DataCarrier dataCarrier)
        {
            //contractor
            if (contractor == null)
                throw new ArgumentNullException("contractor");

            //ticketProduct
            if (ticketProduct == null)
                throw new ArgumentNullException("ticketProduct");

            //dataCarrier
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            Trace.Trace.Write("TicketHandler.CreatePermission() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            CreatePermissionResult createPermResult = null;

            //CreatePermission-Eingabewerte uebernehmen
            CreatePermissionInput createPermInput = new CreatePermissionInput(
                dataCarrier, contractor.Id, ticketProduct.Id, 
                permissionStartDate, false, Quantity.Zero);
            
            if (consumerCategory != null)
                createPermInput.ConsumerCategoryId = new System.Guid(consumerCategory.Guid);

            if (priceCategory != null)
                createPermInput.PriceCategoryId = new System.Guid(priceCategory.Guid);

            // The attributes are appended to the input's own collection, so price and currency
            // attributes added by AttributesCollectionAddPriceAndCurrency travel with this call.
            if (attributes != null && attributes.Count > 0)
                createPermInput.Attributes.AddRange(attributes);

            //Eingabewerte ins Log uebernehmen

            var sb = new StringBuilder();
            sb.Append("CreatePermissionInput: {PermissionStartDate=\"");
            sb.Append(createPermInput.PermissionStartDate.ToString());
            if (createPermInput.DataCarrier != null) { sb.Append("\", DataCarrier=\""); sb.Append(createPermInput.DataCarrier.Xml); }
            sb.Append("\", ContractorId=\"");
            sb.Append(createPermInput.ContractorId.ToString());
            sb.Append("\", ProductId=\"");
            sb.Append(createPermInput.ProductId.ToString());
            if (!createPermInput.ConsumerCategoryId.Equals(Guid.Empty)) { sb.Append("\", ConsumerCategoryId=\""); sb.Append(createPermInput.ConsumerCategoryId.ToString()); }
            if (!createPermInput.PriceCategoryId.Equals(Guid.Empty)) { sb.Append("\", PriceCategoryId=\""); sb.Append(createPermInput.PriceCategoryId.ToString()); }
            sb.Append("\", Depot=\"");
            sb.Append((createPermInput.DepotTicket.ToString()));
            sb.Append("\"");
            if (createPermInput.Attributes != null && createPermInput.Attributes.Count > 0)
            {
                sb.Append(", AttributeNames: <");
                foreach (AttributeInstance ai in createPermInput.Attributes)
                {
                    sb.Append(" \""); sb.Append(ai.FullName); sb.Append("\"");
                }

                sb.Append(" >");
            }

            sb.Append("}");

            // Traced at Info level, unlike the Verbose entry and exit traces, so the input values
            // still appear when verbose tracing is off.
            Trace.Trace.Write("TicketHandler.PermissionWebServiceCreatePermission() - " + sb.ToString(), System.Diagnostics.TraceLevel.Info, "TH", "OSS");

            //Online Create
            lock (_salesServiceManager.Synchronizer)
            {
                //Im Client wird der Permission-Datensatz in den Permission-Spool eingefuegt.
                //Je nach benutzter Attribut-Creation-Methode wird der Permission-Spool sofort abgearbeitet.
                //Danach wird der Permission-Datensatz aus dem Permission-Spool entfernt und in den OrderItem-Undo-Spool eingefuegt.
                createPermResult = HandleOnlinePermissionCreation(createPermInput, _salesServiceManager.DefaultLanguage);
                // This assumes the result and its Permission are non-null; the output trace below
                // checks Permission for null, but it is never reached if this line throws first.
                Trace.Trace.Write(
                    "TicketHandler.HandleOnlinePermissionCreation() finished - PermissionSerialNumber=" + createPermResult.Permission.SerialNumber, 
                    System.Diagnostics.TraceLevel.Verbose, 
                    "SSM", 
                    "OSS"
                    );
            }

            //Ausgabewerte ins Log

            var sb2 = new StringBuilder();
            sb2.Append("CreatePermissionOutput: {");
            if (createPermResult.DataCarrier != null) { sb2.Append("DataCarrier=\""); sb2.Append(createPermResult.DataCarrier.Xml); }
            if (createPermResult.Permission != null)
            {
                sb2.Append("\", PermissionId=\"");
                sb2.Append(createPermResult.Permission.Id.ToString());

                if (createPermResult.Permission.ActiveFrom.HasValue)
                {
                    sb2.Append("\", PermissionActiveFrom=\"");
                    sb2.Append(createPermResult.Permission.ActiveFrom.Value.ToString());
                }
                if (createPermResult.Permission.ActiveTo.HasValue)
                {
                    sb2.Append("\", PermissionActiveTo=\"");
                    sb2.Append(createPermResult.Permission.ActiveTo.Value.ToString());
                }
                if (createPermResult.Permission.ValidFrom != null)
                {
                    sb2.Append("\", PermissionValidFrom=\"");
                    sb2.Append(createPermResult.Permission.ValidFrom.ToString());
                }
                if (createPermResult.Permission.ValidTo != null)
                {
                    sb2.Append("\", PermissionValidTo=\"");
                    sb2.Append(createPermResult.Permission.ValidTo.Value.ToString());
                }

                if (createPermResult.Permission.ValidInLocation != null && !string.IsNullOrEmpty(createPermResult.Permission.ValidInLocation.Name))
                {
                    sb2.Append("\", PermissionValidInLocation=\"");
                    sb2.Append(createPermResult.Permission.ValidInLocation.Name);
                }
                if (createPermResult.Permission.ValidInLocation != null && !string.IsNullOrEmpty(createPermResult.Permission.ValidInLocation.Description))
                {
                    sb2.Append("\" Description=\"");
                    sb2.Append(createPermResult.Permission.ValidInLocation.Description);
                }
                sb2.Append("\", PermissionValidityCategory=\"");
                sb2.Append(createPermResult.Permission.ValidityCategoryId.ToString());
                sb2.Append("\"}");
            }

            Trace.Trace.Write("TicketHandler.CreatePermission() finished - " + sb2.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return createPermResult;
        }
        #endregion
    }
}
