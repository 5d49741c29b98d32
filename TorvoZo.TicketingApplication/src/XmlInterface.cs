/*
 * Runs the XML command-line mode of the ticketing application. XmlInterfaceMain parses the
 * arguments and gets a remote ticketing object. It then loads or builds the product dictionary.
 * After that it either writes a price list, or processes an order (from an XML input file or from
 * the cash desk's shopping basket) and writes the XML result. The product dictionary sits in a
 * static field read by the lookup methods, so XmlInterfaceMain must fill it before
 * GetProductDefinition is useful; definitions are cached in a binary file that CreateProductList
 * rewrites and ImportApplicationData reads on later runs. Each run ends by tracing the input and
 * output XML and optionally appending them to a history file, with every stage mapping its
 * failures to an XmlInterfaceReturnCode.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Financial;
using TorvoZo.TicketingInterface;


using ProductList = System.Collections.Generic.Dictionary<uint, TorvoZo.TicketingApplication.ProductDefinition>;



namespace TorvoZo.TicketingApplication
{
	/// <summary>
	/// Return codes for text interface
	/// </summary>
	public enum TextInterfaceReturnCode : uint
	{
		/// <summary>
		/// OK
		/// </summary>
		OK = 0,
		/// <summary>
		/// Error in command line parameters
		/// </summary>
		ErrorCommandParams = 1,
		/// <summary>
		/// Error in input file
		/// </summary>
		ErrorInInputFile = 2,
		/// <summary>
		/// Application already running
		/// </summary>
		ApplicationAlreadyRunning = 3,
		/// <summary>
		/// Internal application error
		/// </summary>
		InternalApplicationError = 4,
		/// <summary>
		/// Output file could not be written
		/// </summary>
		OutputFileCouldNotBeCreated = 5,
		/// <summary>
		/// Error while history file handling
		/// </summary>
		InputFileHandlingError = 6,
		/// <summary>
		/// Operation terminated by user
		/// </summary>
		OperationTerminatedByUser = 0x8004021C,
		/// <summary>
		/// Tickets not usable for ticket consumptions
		/// </summary>
		TicketsNotUsable = 0x8004021D
	}



	/// <summary>
	/// Return codes for xml interface
	/// </summary>
	public enum XmlInterfaceReturnCode : uint
	{
		/// <summary>
		/// OK
		/// </summary>
		OK = 0,
		/// <summary>
		/// Error in command line parameters
		/// </summary>
		ErrorCommandParams = 1,
		/// <summary>
		/// Error in input file
		/// </summary>
		ErrorInInputFile = 2,
		/// <summary>
		/// Application already running
		/// </summary>
		ApplicationAlreadyRunning = 3,
		/// <summary>
		/// Error while creating remote logic interface object or if cash desk is busy
		/// </summary>
		ErrorCreatingRemoteObject = 4,
		/// <summary>
		/// Output file could not be written
		/// </summary>
		OutputFileCouldNotBeCreated = 5,
		/// <summary>
		/// Error while history file handling
		/// </summary>
		HistoryFileHandlingError = 6,
		/// <summary>
		/// Error while creating the price list
		/// </summary>
		ErrorCreatingPriceList = 7,
		/// <summary>
		/// Error while creating the ticket order
		/// </summary>
		ErrorCreatingTicketOrder = 8,
		/// <summary>
		/// Error while processing order
		/// </summary>
		ErrorProcessingOrderTransaction = 9,
		/// <summary>
		/// Operation terminated by user
		/// </summary>
		OperationTerminatedByUser = 10,
		/// <summary>
		/// Error while processing summarized ticket orders
		/// </summary>
		ErrorProcessingShoppingBasketTransaction = 11
	}



	/// <summary>
	/// Entry point for xml interface
	/// </summary>
	public class XmlInterface
	{
		#region Constants, fields, constructors

		/// <summary>
		/// File name of the binary product cache; CreateApplicationDataPath joins it with the
		/// application data directory, and that one path is used both by ImportApplicationData and
		/// by the export in CreateProductList.
		/// </summary>
		private const string _productDictionaryName = "TorvoZo.TicketingApplication.CatalogDefinitions.bin";
		/// <summary>
		/// Shared by all static lookups. It is replaced as a whole (never merged) when the cache is
		/// imported or a new list is built. When neither happens it stays empty, and
		/// GetProductDefinition then returns null for every product number.
		/// </summary>
		private static ProductList _productDictionary = new ProductList();

		#endregion



		#region Public methods

		/// <summary>
		/// Returns OK or the code of the stage that failed. Argument, remote-object and dictionary
		/// failures return at once. Processing, output and history failures only record their code,
		/// so the later stages still try to write output and a history entry.
		/// </summary>
		public static XmlInterfaceReturnCode XmlInterfaceMain(string[] args)
		{
			var returnCode = XmlInterfaceReturnCode.OK;
			var createPriceList = false;
			var displayErrorMessagesAtProgramEnd = false;
			string inputFileName = null;
			string outputFileName = null;
			string historyFileName = null;
			string priceListFileName = null;
			// Passed unchanged into TicketHandlingSettings on both processing paths; no command
			// line option changes it.
			int? processingBreak = 0;

			// Check command line length
			if (args.Length == 0)
			{
				returnCode = XmlInterfaceReturnCode.ErrorCommandParams;
				var sb1 = new StringBuilder("XmlInterface - " + "No command line parameters specified!");
				sb1.Append(Environment.NewLine);
				sb1.Append(CommandLineHelp());
				TicketingMain.TraceError(sb1.ToString(), (int)returnCode);
				TicketingMain.DisplayError(sb1.ToString(), null, (int)returnCode);
				return returnCode;
			}

			// Check command line parameter
			var cmdParams = new StringBuilder("CommandLineParams: ");
			try
			{
				// Options are matched case-insensitively and may come in any order; repeating an
				// option overwrites the earlier value. Each option that takes a value consumes the
				// following argument by advancing i an extra step.
				for (int i = 0; i < args.Length; i++)
				{
					if (args[i].Equals("-input", StringComparison.OrdinalIgnoreCase))
					{
						// If -input is the last argument, args[i + 1] throws
						// IndexOutOfRangeException, which the catch below reports as
						// ErrorCommandParams together with the parameters parsed so far; the other
						// value-taking options behave the same way.
						inputFileName = args[i + 1];
						cmdParams.Append(args[i] + " '" + inputFileName + "' ");
						i++;
					}
					else if (args[i].Equals("-output", StringComparison.OrdinalIgnoreCase))
					{
						outputFileName = args[i + 1];
						cmdParams.Append(args[i] + " '" + outputFileName + "' ");
						i++;
					}
					else if (args[i].Equals("-history", StringComparison.OrdinalIgnoreCase))
					{
						historyFileName = args[i + 1];
						cmdParams.Append(args[i] + " '" + historyFileName + "' ");
						i++;
					}
					else if (args[i].Equals("-pricelist", StringComparison.OrdinalIgnoreCase))
					{
						priceListFileName = args[i + 1];
						// Switches the whole run into price-list mode: no order is processed, and
						// -output is no longer required.
						createPriceList = true;
						cmdParams.Append(args[i] + " '" + priceListFileName + "' ");
						i++;
					}
					else if (args[i].Equals("-displayerror", StringComparison.OrdinalIgnoreCase))
					{
						displayErrorMessagesAtProgramEnd = true;
						cmdParams.Append(args[i]);
					}
					else
					{
						// Any unrecognised token stops parsing at once, including a second value
						// after an option that takes only one.
						returnCode = XmlInterfaceReturnCode.ErrorCommandParams;
						var sb1 = new StringBuilder("XmlInterface - " + "Invalid command line parameter found!");
						sb1.Append(Environment.NewLine);
						sb1.Append("Unknown parameter: " + args[i]);
						sb1.Append(Environment.NewLine);
						sb1.Append(CommandLineHelp());
						TicketingMain.TraceError(sb1.ToString(), (int)returnCode);
						TicketingMain.DisplayError(sb1.ToString(), null, (int)returnCode);
						return returnCode;
					}
				}
			}
			catch (Exception e)
			{
				returnCode = XmlInterfaceReturnCode.ErrorCommandParams;
				var sb1 = new StringBuilder("XmlInterface - " + "Command line parameter error:");
				sb1.Append(Environment.NewLine);
				sb1.Append(cmdParams.ToString());
				// The trace entry is written before the help text is appended, so only the
				// displayed message carries the help.
				TicketingMain.TraceExceptionHelper(sb1.ToString() + ", Error: ", e);
				sb1.Append(Environment.NewLine);
				sb1.Append(CommandLineHelp());
				TicketingMain.DisplayError(sb1.ToString(), e, (int)returnCode);
				return returnCode;
			}

			// Written only after parsing succeeded, so this separator marks the start of each
			// valid run in the CashDesk trace.
			Trace.Write("----------------------------------------------------------------------------------------------------", System.Diagnostics.TraceLevel.Verbose, "CashDesk");
			Trace.Write("XmlInterface: " + cmdParams.ToString(), System.Diagnostics.TraceLevel.Verbose, "CashDesk");

			// Check command line parameters (not all parameters are required for each command)
			if ((!createPriceList && string.IsNullOrEmpty(outputFileName)) ||
				(createPriceList && string.IsNullOrEmpty(priceListFileName)))
			{
				// Price-list mode needs only a price list file name. Every other run needs
				// -output. -input stays optional because leaving it out selects shopping basket
				// processing.
				returnCode = XmlInterfaceReturnCode.ErrorCommandParams;
				var sb1 = new StringBuilder("XmlInterface - " + "Not all required command line parameters specified!");
				sb1.Append(Environment.NewLine);
				sb1.Append(cmdParams.ToString());
				sb1.Append(Environment.NewLine);
				sb1.Append(CommandLineHelp());
				TicketingMain.TraceError(sb1.ToString(), (int)returnCode);
				TicketingMain.DisplayError(sb1.ToString(), null, (int)returnCode);
				return returnCode;
			}

			// Create the remote object for the cash desk session
			ITicketing remoteCashDeskLogic = null;
			ApplicationInfo applicationInfo = null;
			try
			{
				// A null return, such as a busy cash desk, and an exception both end the run with
				// ErrorCreatingRemoteObject. The message is shown only with -displayerror, and
				// only the exception case is traced.
				remoteCashDeskLogic = TicketingMain.CreateRemoteCashDesk(out applicationInfo);
				if (remoteCashDeskLogic == null)
				{
					var sb1 = new StringBuilder("XmlInterface - " + "Error while creating remote object or cash desk busy.");
					returnCode = XmlInterfaceReturnCode.ErrorCreatingRemoteObject;
					if (displayErrorMessagesAtProgramEnd)
					{
						TicketingMain.DisplayError(sb1.ToString(), null, (int)returnCode);
					}
					return returnCode;
				}
			}
			catch (Exception e)
			{
				returnCode = XmlInterfaceReturnCode.ErrorCreatingRemoteObject;
				var sb1 = new StringBuilder("XmlInterface - " + "Error while creating remote object: ");
				TicketingMain.TraceExceptionHelper(sb1.ToString(), e);
				if (displayErrorMessagesAtProgramEnd)
				{
					TicketingMain.DisplayError(sb1.ToString(), e, (int)returnCode);
				}
				return returnCode;
			}


			// Get or create the dictionary of product definitions
			// 1. Priority: Product definitions are imported from binary buffer (if valid), to improve performance
			// 2. Priority: Product definitions are created using information from the ticketing interface and from the price list
			try
			{
				// Create product defintions using information from the ticket production service
				if (createPriceList)
				{
					// In price-list mode the dictionary is always rebuilt from the remote price
					// lists, and those lists are also written to priceListFileName.
					var priceLists = remoteCashDeskLogic.GetPriceLists(new PriceListOptions(true));
					_productDictionary = CreateProductList(applicationInfo.Tag, priceLists, createPriceList, priceListFileName);
				}
				// Use production product file
				else
				{
					// Stays true unless the binary cache was read, so a missing or unreadable
					// cache falls back to a rebuild instead of failing the run.
					var createProductDefinitions = true;
					try
					{
						// Import errors are only traced here. A missing cache file yields null
						// rather than an exception, and both cases lead to the rebuild check
						// below.
						var applicationData = ImportApplicationData(CreateApplicationDataPath());
						if (applicationData != null)
						{
							_productDictionary = applicationData.ProductDefinitions;
							createProductDefinitions = false;
						}
					}
					catch (Exception e)
					{
						// Swallowing the exception here keeps a damaged cache from reaching the
						// outer catch and its ErrorCreatingPriceList code.
						TicketingMain.TraceExceptionHelper("XmlInterface - " + "Error while importing product definitions: ", e);
					}

					// * Create the product definitions using information from the ticketing interface 
					// * Create product definitions only, if they could not be read from the product file and an
					//   order file is processed.
					if (createProductDefinitions && !string.IsNullOrEmpty(inputFileName))
					{
						// A rebuild also rewrites the binary cache, so the next run can take the
						// import path. When there is no input file and no cache, the dictionary
						// stays empty, and currency detection below falls back to the handling
						// result.
						var priceLists = remoteCashDeskLogic.GetPriceLists(new PriceListOptions(true));
						_productDictionary = CreateProductList(applicationInfo.Tag, priceLists, false, null);
					}
				}
			}
			catch (Exception e)
			{
				returnCode = XmlInterfaceReturnCode.ErrorCreatingPriceList;
				// File-system access errors, for example while writing the price list or the cache
				// file, are reported as OutputFileCouldNotBeCreated rather than
				// ErrorCreatingPriceList.
				if ((e is System.UnauthorizedAccessException) || (e is DirectoryNotFoundException) || (e is PathTooLongException))
				{
					returnCode = XmlInterfaceReturnCode.OutputFileCouldNotBeCreated;
				}
				var sb1 = new StringBuilder("XmlInterface - " + "Error while reading/creating price list: ");
				TicketingMain.TraceExceptionHelper(sb1.ToString(), e);
				if (displayErrorMessagesAtProgramEnd)
				{
					TicketingMain.DisplayError(sb1.ToString(), e, (int)returnCode);
				}
				return returnCode;
			}


			// Process the ticket transaction
			string processingFaultMessage = null;
			// Price-list mode skips order processing and output creation entirely; only the
			// history stage below runs for it.
			if (!createPriceList)
			{
				TicketHandlingOrder ticketOrder = null;
				TicketHandlingResult handlingResult = null;

				// Process production/cancelation order
				if (!string.IsNullOrEmpty(inputFileName))
				{
					// Create the ticket order from the XML input data
					try
					{
						// CreateTicketOrderFromFile only ever returns OK or throws, so failures
						// actually arrive through the catch below.
						returnCode = XmlInterface.CreateTicketOrderFromFile(inputFileName, out ticketOrder);
						if (returnCode != XmlInterfaceReturnCode.OK)
						{
							var sb1 = new StringBuilder("XmlInterface - " + "Error while creating product order.");
							TicketingMain.TraceError(sb1.ToString(), (int)returnCode);
							if (displayErrorMessagesAtProgramEnd)
							{
								TicketingMain.DisplayError(sb1.ToString(), null, (int)returnCode);
							}
							return returnCode;
						}
					}
					catch (Exception e)
					{
						returnCode = XmlInterfaceReturnCode.ErrorCreatingTicketOrder;
						// A missing or inaccessible input file maps to ErrorInInputFile; parse
						// errors and other exceptions keep ErrorCreatingTicketOrder.
						if ((e is System.UnauthorizedAccessException) || (e is DirectoryNotFoundException) || (e is FileNotFoundException) || (e is PathTooLongException))
						{
							returnCode = XmlInterfaceReturnCode.ErrorInInputFile;
						}
						var sb1 = new StringBuilder("XmlInterface - " + "Error while creating order data: ");
						TicketingMain.TraceExceptionHelper(sb1.ToString(), e);
						if (displayErrorMessagesAtProgramEnd)
						{
							TicketingMain.DisplayError(sb1.ToString(), e, (int)returnCode);
						}
						return returnCode;
					}

					// Process the production service orders
					try
					{
						// An unsuccessful result is reported as OperationTerminatedByUser. An
						// exception leaves handlingResult null and only records a fault message,
						// so output and history creation still run.
						handlingResult = ProcessOrderTransaction(ticketOrder, DateTime.Now, processingBreak, remoteCashDeskLogic);
						if (!handlingResult.Successful)
						{
							returnCode = XmlInterfaceReturnCode.OperationTerminatedByUser;
						}
					}
					catch (Exception e)
					{
						returnCode = XmlInterfaceReturnCode.ErrorProcessingOrderTransaction;
						processingFaultMessage = "XmlInterface - " + "Error while processing production/cancelation order: ";
						TicketingMain.TraceExceptionHelper(processingFaultMessage, e);
					}
				}

				// process shopping basket from cash desk
				else
				{
					try
					{
						// On this path both the order and the result come from the cash desk, so
						// ticketOrder is filled even though there is no input file.
						var handlingOrderAndResult = ProcessShoppingBasketTransaction(DateTime.Now, processingBreak, remoteCashDeskLogic);
						ticketOrder = handlingOrderAndResult.Order;
						handlingResult = handlingOrderAndResult.Result;
						if (!handlingOrderAndResult.Successful)
						{
							returnCode = XmlInterfaceReturnCode.OperationTerminatedByUser;
						}
					}
					catch (Exception e)
					{
						returnCode = XmlInterfaceReturnCode.ErrorProcessingShoppingBasketTransaction;
						processingFaultMessage = "TextInterface - " + "Error while processing shopping basket production: ";
						TicketingMain.TraceExceptionHelper(processingFaultMessage, e);
					}
				}

				// Create output XML data
				try
				{
					// The dictionary is searched first, and the result is consulted only if that
					// gives Currency.None. If processing threw, handlingResult is null and that
					// fallback throws ArgumentNullException, which the catch below handles.
					var currency = XmlInterface.GetCurrency(_productDictionary);
					if (currency == Currency.None)
					{
						currency = XmlInterface.GetCurrency(handlingResult);
					}
					// With a null order or result, CreateProcessingOutput leaves an empty output
					// file rather than throwing.
					XmlInterface.CreateProcessingOutput(outputFileName, ticketOrder, handlingResult, currency);
				}
				catch (Exception e)
				{
					// An earlier processing error code takes precedence over the output error, and
					// an earlier fault message is kept for the final display.
					if (returnCode == XmlInterfaceReturnCode.OK)
					{
						returnCode = XmlInterfaceReturnCode.OutputFileCouldNotBeCreated;
					}
					var sb1 = new StringBuilder("XmlInterface - " + "Error while creating output data: ");
					TicketingMain.TraceExceptionHelper(sb1.ToString(), e);

					if (string.IsNullOrEmpty(processingFaultMessage))
					{
						processingFaultMessage = sb1.ToString();
					}
				}
			}


			// Create history data
			try
			{
				System.Xml.XmlElement xmlDataOrder = null;
				System.Xml.XmlElement xmlDataResult = null;

				// create history file of price list
				if (createPriceList)
				{
					// In price-list mode only the written price list is recorded, and the result
					// element stays null.
					xmlDataOrder = XmlFormatHelper.GetXmlContent(priceListFileName);
				}

				// create history file of ticket order or empty tickets
				else
				{
					if (!string.IsNullOrEmpty(inputFileName))
					{
						xmlDataOrder = XmlFormatHelper.GetXmlContent(inputFileName);
					}
					else
					{
						// Shopping basket runs have no input file, so a generated empty production
						// order is recorded as the order half of the history entry.
						xmlDataOrder = XmlFormatHelper.CreateEmptyTicketProductionOrder();
					}
					// Reads back the file that CreateProcessingOutput just wrote, so tracing and
					// history show the output actually produced.
					xmlDataResult = XmlFormatHelper.GetXmlContent(outputFileName);
				}

				// Tracing runs on every run, whether or not -history was given.
				TraceInputOutputData(xmlDataOrder, xmlDataResult, createPriceList);

				// History file handling
				if (!string.IsNullOrEmpty(historyFileName))
				{
					PerformHistoryFileHandling(historyFileName, xmlDataOrder, xmlDataResult);
				}
			}
			catch (Exception e)
			{
				// As with output errors, a history failure sets the code only when nothing failed
				// earlier.
				if (returnCode == XmlInterfaceReturnCode.OK)
				{
					returnCode = XmlInterfaceReturnCode.HistoryFileHandlingError;
				}
				var sb1 = new StringBuilder("XmlInterface - " + "Error while history file handling: ");
				TicketingMain.TraceExceptionHelper(sb1.ToString(), e);

				if (string.IsNullOrEmpty(processingFaultMessage))
				{
					processingFaultMessage = sb1.ToString();
				}
			}


			// Display error message
			if ((returnCode != XmlInterfaceReturnCode.OK) && !string.IsNullOrEmpty(processingFaultMessage) &&
				displayErrorMessagesAtProgramEnd)
			{
				// Only the first recorded fault message is shown, and only with -displayerror.
				// Failures without a stored message, such as OperationTerminatedByUser from an
				// unsuccessful result, display nothing here.
				TicketingMain.DisplayError(processingFaultMessage, null, (int)returnCode);
			}

			return returnCode;
		}



		/// <summary>
		/// Get product number
		/// </summary>
		/// <exception cref="ArgumentNullException">contractorName</exception>
		/// <exception cref="ArgumentNullException">productName</exception>
		static uint GetProductNumber(string contractorName, string productName, string consumerCategory)
		{
			if (contractorName == null)
			{
				throw new ArgumentNullException("contractorName");
			}
			if (productName == null)
			{
				throw new ArgumentNullException("productName");
			}

			// Linear scan over the shared dictionary. Contractor and product names match
			// case-insensitively, while the consumer category must match exactly and is ignored
			// when empty. The first match in enumeration order wins.
			foreach (var productDef in _productDictionary.Values)
			{
				if (productDef.ContractorName.Equals(contractorName, StringComparison.OrdinalIgnoreCase) &&
					productDef.ProductName.Equals(productName, StringComparison.OrdinalIgnoreCase))
				{
					if (string.IsNullOrEmpty(consumerCategory) || productDef.ConsumerCategory.Equals(consumerCategory))
					{
						return productDef.ProductNumber;
					}
				}
			}

			// UInt32.MaxValue is the no-match result, so callers must compare against it rather
			// than expect an exception.
			return UInt32.MaxValue;
		}



		/// <summary>
		/// Writes the order element (or the price list, when writeProductList is true) and the
		/// result element to the trace; a null element is simply skipped.
		/// </summary>
		static void TraceInputOutputData(System.Xml.XmlElement dataContent1, System.Xml.XmlElement dataContent2, bool writeProductList)
		{
			if (dataContent1 != null)
			{
				string traceText = null;
				if (writeProductList)
				{
					traceText = "XmlInterface - " + "Created PriceList:";
				}
				else
				{
					traceText = "XmlInterface - " + "Order lines:";
				}
				XmlFormatHelper.AddTraceEntry(traceText, dataContent1);
			}

			if (dataContent2 != null)
			{
				XmlFormatHelper.AddTraceEntry("XmlInterface - " + "Created result data:", dataContent2);
			}
		}



		/// <summary>
		/// Returns currency from dictionary of product definitions
		/// </summary>
		/// <param dataContent="productDictionary">Product dictionary</param>
		/// <returns>Currency</returns>
		/// <exception cref="ArgumentNullException">productDictionary</exception>
		static Currency GetCurrency(Dictionary<uint, ProductDefinition> productDictionary)
		{
			if (productDictionary == null)
			{
				throw new ArgumentNullException("productDictionary");
			}
			// Returns the gross-price currency of the first product that has a non-zero unit price
			// and a currency other than None, Unknown or Any. If no product qualifies, the result
			// is None, and the caller then tries the handling result.
			foreach (var productDefinition in productDictionary.Values)
			{
				if (productDefinition.UnitPrice != Price.Zero)
				{
					if ((productDefinition.UnitPrice.GrossPrice.Currency != Currency.None) &&
						(productDefinition.UnitPrice.GrossPrice.Currency != Currency.Unknown) &&
						(productDefinition.UnitPrice.GrossPrice.Currency != Currency.Any))
					{
						return productDefinition.UnitPrice.GrossPrice.Currency;
					}
				}
			}

			return Currency.None;
		}



		/// <summary>
		/// Returns currency from TicketHandlingResult
		/// </summary>
		/// <param dataContent="ticketHandlingResult">TicketHandlingResult</param>
		/// <returns>Currency</returns>
		/// <exception cref="ArgumentNullException">ticketHandlingResult</exception>
		static Currency GetCurrency(TicketHandlingResult ticketHandlingResult)
		{
			if (ticketHandlingResult == null)
			{
				throw new ArgumentNullException("ticketHandlingResult");
			}

			// Here the first non-zero production unit price or cancellation refund decides the
			// currency, without the None, Unknown and Any filtering of the dictionary overload;
			// result entries of other types are skipped.
			foreach (var resultEntry in ticketHandlingResult.ResultEntries)
			{
				var productionEntry = resultEntry as TicketProductionResultEntry;
				if (productionEntry != null)
				{
					if (productionEntry.UnitPrice != Price.Zero)
					{
						return productionEntry.UnitPrice.GrossPrice.Currency;
					}
				}
				else
				{
					var cancelEntry = resultEntry as TicketCancelationResultEntry;
					if (cancelEntry != null)
					{
						if (cancelEntry.MoneyBack != Price.Zero)
						{
							return cancelEntry.MoneyBack.GrossPrice.Currency;
						}
					}
				}
			}

			return Currency.None;
		}



		#region Xml handling

		/// <summary>
		/// Create ticket order from XML file.
		/// </summary>
		/// <param dataContent="inputFileName">Name of input file with ticket order in XML format</param>
		/// <param dataContent="ticketOrder">Ticket order</param>
		/// <returns>OK if success, other return codes if error</returns>
		/// <exception cref="ArgumentNullException">inputFileName</exception>
		static XmlInterfaceReturnCode CreateTicketOrderFromFile(string inputFileName, out TicketHandlingOrder ticketOrder)
		{
			if (string.IsNullOrEmpty(inputFileName))
			{
				throw new ArgumentNullException("inputFileName");
			}

			ticketOrder = null;
			// File.OpenText throws FileNotFoundException or DirectoryNotFoundException for a bad
			// path, which XmlInterfaceMain maps to ErrorInInputFile; the reader is disposed once
			// XmlFormatHelper has built the order.
			using (var reader = System.IO.File.OpenText(inputFileName))
			{
				ticketOrder = XmlFormatHelper.GetTicketHandlingOrder(reader);
			}

			return XmlInterfaceReturnCode.OK;
		}



		#endregion

		/// <summary>
		/// Returns product definition for specified product number
		/// </summary>
		/// <param dataContent="productNumber">Number of product</param>
		/// <returns>Product definition for specified product number</returns>
		/// <exception cref="InvalidOperationException">_productDictionary</exception>
		internal static ProductDefinition GetProductDefinition(uint productNumber)
		{
			if (_productDictionary == null)
			{
				throw new InvalidOperationException("Product dictionary must be defined.");
			}

			// An unknown product number returns null instead of throwing, so callers must check
			// for null.
			if (!_productDictionary.ContainsKey(productNumber))
			{
				return null;
			}

			return _productDictionary[productNumber];
		}



		/// <summary>
		/// Returns product definition for specified contractor and product name
		/// </summary>
		/// <param dataContent="contractorName">Name of contractor</param>
		/// <param dataContent="productName">Name of product</param>
		/// <returns>Product definition for specified contractor and product name</returns>
		/// <exception cref="InvalidOperationException">_productDictionary</exception>
		/// <exception cref="ArgumentNullException">contractorName</exception>
		/// <exception cref="ArgumentNullException">productName</exception>
		internal static ProductDefinition GetProductDefinition(string contractorName, string productName, string consumerCategory)
		{
			if (string.IsNullOrEmpty(contractorName))
			{
				throw new ArgumentNullException("contractor");
			}
			if (string.IsNullOrEmpty(productName))
			{
				throw new ArgumentNullException("productName");
			}
			if (_productDictionary == null)
			{
				throw new InvalidOperationException("Product dictionary must be defined.");
			}

			// Same matching rule as GetProductNumber but with invariant-culture comparison,
			// returning the whole definition; unlike GetProductNumber, empty names are rejected
			// here rather than compared.
			foreach (var productDef in _productDictionary.Values)
			{
				if (contractorName.Equals(productDef.ContractorName, StringComparison.InvariantCultureIgnoreCase) &&
					productName.Equals(productDef.ProductName, StringComparison.InvariantCultureIgnoreCase))
				{
					// An empty category matches any product with these names; a given category
					// must equal the definition's category exactly, case included.
					if (string.IsNullOrEmpty(consumerCategory) || (!string.IsNullOrEmpty(consumerCategory) && consumerCategory.Equals(productDef.ConsumerCategory)))
					{
						return productDef;
					}
				}
			}

			return null;
		}



		/// <summary>
		/// Perform production/cancelation transaction with tickets.
		/// </summary>
		/// <param dataContent="ticketOrder">Ticket production/cancelation order</param>
		/// <param dataContent="timestamp">Timestamp of processing</param>
		/// <param dataContent="processingBreak">Processing break</param>
		/// <param dataContent="remoteCashDeskLogic">Remote cash desk logic object</param>
		/// <returns>Ticket production/cancelation result</returns>
		/// <exception cref="ArgumentNullException">ticketOrder</exception>
		/// <exception cref="ArgumentNullException">remoteCashDeskLogic</exception>
		static TicketHandlingResult ProcessOrderTransaction(TicketHandlingOrder ticketOrder,
			DateTime timestamp, int? processingBreak, ITicketing remoteCashDeskLogic)
		{
			if (ticketOrder == null)
			{
				throw new ArgumentNullException("ticketOrder");
			}
			if (remoteCashDeskLogic == null)
			{
				throw new ArgumentNullException("remoteCashDeskLogic");
			}

			// Create result object
			TicketHandlingResult handlingResult = null;
			// The result type follows the order type, so an order without entries still returns an
			// empty result of the matching kind, which CreateProcessingOutput can write.
			if (ticketOrder is TicketProductionOrder)
			{
				handlingResult = new TicketProductionResult();
			}
			else
			{
				handlingResult = new TicketCancelationResult();
			}

			// Execute production/cancelation order
			if (ticketOrder.OrderEntries != null && ticketOrder.OrderEntriesCount > 0)
			{
				var hanldingSettings = new TicketHandlingSettings(processingBreak);
				var productionOrder = ticketOrder as TicketProductionOrder;
				if (productionOrder != null)
				{
					// The remote call's result replaces the empty result created above; an
					// unsuccessful result is traced and returned, not thrown.
					handlingResult = remoteCashDeskLogic.ProduceOrder(productionOrder, hanldingSettings, timestamp);
					if (!handlingResult.Successful)
					{
						Trace.Write("XmlInterface.ProduceOrder - " + "Ticket production terminated with errors.", System.Diagnostics.TraceLevel.Verbose, "CashDesk");
					}
				}
				else
				{
					// Every order that is not a TicketProductionOrder is cast to
					// TicketCancelationOrder, so any other order subtype would throw
					// InvalidCastException here.
					handlingResult = remoteCashDeskLogic.CancelOrder((TicketCancelationOrder)ticketOrder, hanldingSettings, timestamp);
					if (!handlingResult.Successful)
					{
						Trace.Write("XmlInterface.CancelOrder - " + "Ticket cancelation terminated with errors.", System.Diagnostics.TraceLevel.Verbose, "CashDesk");
					}
				}
			}

			return handlingResult;
		}



		/// <summary>
		/// Create processing output file
		/// </summary>
		/// <param dataContent="fileName">Name of processing output file</param>
		/// <param dataContent="ticketHandlingOrder">Ticket handling order</param>
		/// <param dataContent="ticketHandlingResult">Ticket handling result</param>
		/// <param dataContent="currency">Currency</param>
		static void CreateProcessingOutput(string fileName, TicketHandlingOrder ticketHandlingOrder, TicketHandlingResult ticketHandlingResult, Currency currency)
		{
			// Any earlier output is removed before writing, so an output from a previous run
			// cannot stay behind unchanged.
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}

			using (XmlWriter writer = XmlWriter.Create(fileName))
			{
				// The writer is created before this check, so a run without an order or a result
				// still leaves a newly created output file with no XML content.
				if (ticketHandlingOrder == null || ticketHandlingResult == null)
				{
					return;
				}

				// The result type selects the formatter, and the order is cast to the matching
				// order type; a production result paired with a cancellation order would throw
				// InvalidCastException.
				var productionResult = ticketHandlingResult as TicketProductionResult;
				if (productionResult != null)
				{
					XmlFormatHelper.CreateTicketProductionResult(writer, productionResult, (TicketProductionOrder)ticketHandlingOrder, currency);
				}
				else
				{
					var cancelationResult = ticketHandlingResult as TicketCancelationResult;
					XmlFormatHelper.CreateTicketCancelationResult(writer, cancelationResult, (TicketCancelationOrder)ticketHandlingOrder, currency);
				}
			}
		}



		/// <summary>
		/// Perform transaction with tickets from logged finished ticket transactions of cash desk.
		/// </summary>
		/// <param dataContent="timestamp">Timestamp of processing</param>
		/// <param dataContent="processingBreak">Processing break or null for calling device default value</param>
		/// <param dataContent="remoteCashDeskLogic">Remote cash desk logic object</param>
		/// <returns>Ticket production/cancelation order and ticket production/cancelation result</returns>
		/// <exception cref="ArgumentNullException">remoteCashDeskLogic</exception>
		static TicketHandlingOrderAndResult ProcessShoppingBasketTransaction(DateTime timestamp, int? processingBreak, ITicketing remoteCashDeskLogic)
		{
			if (remoteCashDeskLogic == null)
			{
				throw new ArgumentNullException("remoteCashDeskLogic");
			}

			// No input file is involved: the remote side supplies the order as well as the result,
			// and both are returned whether or not processing succeeded.
			var hanldingSettings = new TicketHandlingSettings(processingBreak);
			var handlingOrderAndResult = remoteCashDeskLogic.ProduceShoppingBasket(hanldingSettings, timestamp);
			if (!handlingOrderAndResult.Successful)
			{
				Trace.Write("XmlInterface.ProduceShoppingBasket - " + "Shopping basket production terminated with errors.", System.Diagnostics.TraceLevel.Verbose, "CashDesk");
			}

			return handlingOrderAndResult;
		}



		/// <summary>
		/// Perform history file handling.
		/// </summary>
		/// <param dataContent="historyFileName">Name of history file with value pairs of input and output data</param>
		/// <param dataContent="dataContent1">Input data</param>
		/// <param dataContent="dataContent2">Result data</param>
		/// <exception cref="ArgumentNullException">historyFileName</exception>
		static void PerformHistoryFileHandling(string historyFileName, XmlElement dataContent1, XmlElement dataContent2)
		{
			if (string.IsNullOrEmpty(historyFileName))
			{
				throw new ArgumentNullException("historyFileName");
			}

			// The history file is created on first use. Each call then appends one entry pairing
			// the order and result elements, and the result element is null in price-list mode.
			if (!File.Exists(historyFileName))
			{
				XmlFormatHelper.CreateHistoryFile(historyFileName);
			}

			XmlFormatHelper.CreateAndAddHistoryEntry(historyFileName, dataContent1, dataContent2);
		}



		/// <summary>
		/// Create product dictionary.
		/// </summary>
		/// <param dataContent="cashDeskTag">Cash desk tag</param>
		/// <param dataContent="priceLists">Price list</param>
		/// <param dataContent="writeFile">
		///  true: Price list are written to xml file
		///  false: Otherwise
		/// </param>
		/// <param dataContent="fileName">Name of file for writing price lists</param>
		/// <returns>Dictionary of products</returns>
		/// <exception cref="ArgumentNullException">priceLists</exception>
		/// <exception cref="ArgumentNullException">fileName</exception>
		static ProductList CreateProductList(ApplicationTag cashDeskTag, IList<PriceList> priceLists, bool writeFile, string fileName)
		{
			if (priceLists == null)
			{
				throw new ArgumentNullException("priceLists");
			}
			if (writeFile && string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			var productDictionary = new ProductList();
			XmlWriter writer = null;
			try
			{
				// Open xml writer for price list
				if (writeFile)
				{
					// An existing price list file is replaced, not appended to.
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}
					writer = XmlWriter.Create(fileName);
				}

				// Create product definition for each contractor and each fare
				foreach (var productDefinition in XmlFormatHelper.CreateProductDefinitionAndPriceLists(writer, priceLists))
				{
					if (!productDictionary.ContainsKey(productDefinition.ProductNumber))
					{
						productDictionary.Add(productDefinition.ProductNumber, productDefinition);
					}
				}

				// Save product defintions in binary format for improving performance
				var applicationData = new ApplicationData(cashDeskTag, productDictionary);
				// The binary cache is rewritten on every rebuild and tagged with the cash desk tag
				// of the current session; deleting it first matters because ExportApplicationData
				// opens with FileMode.OpenOrCreate, which does not truncate.
				var exportFileName = XmlInterface.CreateApplicationDataPath();
				if (File.Exists(exportFileName))
				{
					File.Delete(exportFileName);
				}
				XmlInterface.ExportApplicationData(applicationData, exportFileName);
			}
			finally
			{
				// Closing in finally flushes and releases the price list file even when building
				// the dictionary or exporting the cache throws.
				if (writer != null)
				{
					writer.Close();
					writer = null;
				}
			}

			return productDictionary;
		}



		/// <summary>
		/// Used for both import and export, so reading and writing target the same cache file.
		/// </summary>
		static string CreateApplicationDataPath()
		{
			return Path.Combine(TicketingMain.CreateApplicationDataDir(), _productDictionaryName);
		}



		static ApplicationData ImportApplicationData(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			ApplicationData applicationData = null;
			// A missing file returns null, which XmlInterfaceMain treats as a cue to rebuild;
			// content that is not ApplicationData makes the cast throw, and the caller traces that
			// and rebuilds too.
			if (File.Exists(fileName))
			{
				using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					applicationData = (ApplicationData)BinaryFormatting.Binary.Read(stream);
					stream.Close();
				}
			}

			return applicationData;
		}



		static void ExportApplicationData(ApplicationData applicationData, string fileName)
		{
			// FileHelper prepares the file before the stream opens it for exclusive writing; no
			// other reader or writer can share it until the using block ends.
			FileHelper.CreateFileWithFullControlForEverybody(fileName);
			using (Stream stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
			{
				BinaryFormatting.Binary.Write(stream, applicationData);
				stream.Close();
			}
		}



		/// <summary>
		/// Returns help text for command line parameters
		/// </summary>
		/// <returns>Help text for command line parameters</returns>
		static string CommandLineHelp()
		{
			// Lists every option the parser in XmlInterfaceMain accepts; it is appended to all
			// argument error messages, so it should change whenever an option is added or renamed.
			var sb = new StringBuilder(Environment.NewLine);
			sb.Append("Command line parameters for 'Xml Interface':");
			sb.Append(Environment.NewLine);
			sb.Append("-input <input file> ... name of input file including the orders for ticket production/cancelation");
			sb.Append(Environment.NewLine);
			sb.Append("-output <output file> ... name of output file including the results for ticket production/cancelation");
			sb.Append(Environment.NewLine);
			sb.Append("-history <history file> ... input and output data of the actual command is appended to the history file");
			sb.Append(Environment.NewLine);
			sb.Append("-pricelist <price list file> ... request for creating the price lists stored in the price list file");
			sb.Append(Environment.NewLine);
			sb.Append("-displayerror ... activates displaying of errors at program end");
			return sb.ToString();
		}

		#endregion
	}
}
