/*
 * Runs a command-line batch front end to a remote cash desk. It parses switches and gets an
 * ITicketing object through TicketingMain. It then either writes a product catalog, or turns a
 * tab-separated order file (or the cash desk's current shopping basket) into a production or
 * cancelation order, runs that order remotely and writes tab-separated result lines. A static
 * product dictionary, loaded from a binary cache or rebuilt from the remote price lists, is used
 * both when reading the order and when writing the output, so it must be filled before either
 * step. Afterwards the input file can be moved, appended to another file or deleted, and one
 * TextInterfaceReturnCode is returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Financial;
using TorvoZo.TicketingInterface;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using BinaryFormatting;
using Trace = TorvoZo.Common.Trace.Trace;
using PhotoType = TorvoZo.TicketingInterface.PhotoType;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// Class containing the entire logic of the TextInterface program.
    /// </summary>
    public class TextInterface
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextInterface()
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The TextInterface main method containing the actual program logic.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <returns>The return code.</returns>
        public static TextInterfaceReturnCode TextInterfaceMain(string[] args)
        {
            // The return code starts as OK. Parsing, connection and catalog steps return at once
            // on failure. The output and input-file steps only replace the code while it is still
            // OK, so the earliest failure is the one reported.
            TextInterfaceReturnCode textInterfaceReturnCode = TextInterfaceReturnCode.OK;
            bool createProductList = false;
            bool displayErrors = false;
            string inputFileName = null;
            string outputFileName = null;
            string renamedInputFileName = null;
            string productListFileName = null;
            bool deleteInputFile = false;
            // Stays null unless -pb is given; the null is passed on unchanged to
            // TicketHandlingSettings.
            int? processingBreak = null;
            // Holds the first message from processing, output creation or input-file handling; it
            // is shown at the very end, and only when -de was given.
            string logMessage = null;

            // Check for required command line parameters.
            if (args.Length == 0)
            {
                // With no arguments at all, -de cannot have been seen yet, so the error is both
                // traced and displayed unconditionally together with the help text.
                textInterfaceReturnCode = TextInterfaceReturnCode.ErrorCommandParams;
                StringBuilder displayTextBuilder = new StringBuilder(@"TextInterface - No command line parameters specified!");
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(CommandLineHelp());
                TicketingMain.TraceError(displayTextBuilder.ToString(), (int)textInterfaceReturnCode);
                TicketingMain.DisplayError(displayTextBuilder.ToString(), null, (int)textInterfaceReturnCode);
                return textInterfaceReturnCode;
            }
            // Collects every accepted switch, with its value quoted, for the verbose trace and for
            // the text of the parameter error messages.
            StringBuilder commandLineParamBuilder = new StringBuilder(@"CommandLineParams: ");

            // Parse command line parameters.
            try
            {
                // Switch names are matched case-insensitively. Switches that take a value read it
                // with args[++i], which also skips the value in the loop. If such a switch is the
                // last argument, the IndexOutOfRangeException lands in the catch below. A repeated
                // switch simply overwrites the earlier value.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].Equals(@"-i", StringComparison.OrdinalIgnoreCase))
                    {
                        // -i and -id share inputFileName, so whichever of them comes last also
                        // decides whether the input file is deleted after processing.
                        inputFileName = args[++i];
                        deleteInputFile = false;

                        commandLineParamBuilder.Append(@"-i '");
                        commandLineParamBuilder.Append(inputFileName);
                        commandLineParamBuilder.Append(@"' ");
                    }
                    else if (args[i].Equals(@"-id", StringComparison.OrdinalIgnoreCase))
                    {
                        inputFileName = args[++i];
                        deleteInputFile = true;

                        commandLineParamBuilder.Append(@"-id '");
                        commandLineParamBuilder.Append(inputFileName);
                        commandLineParamBuilder.Append(@"' ");
                    }
                    else if (args[i].Equals(@"-o", StringComparison.OrdinalIgnoreCase))
                    {
                        outputFileName = args[++i];

                        commandLineParamBuilder.Append(@"-o '");
                        commandLineParamBuilder.Append(outputFileName);
                        commandLineParamBuilder.Append(@"' ");
                    }
                    else if (args[i].Equals(@"-r", StringComparison.OrdinalIgnoreCase))
                    {
                        renamedInputFileName = args[++i];

                        commandLineParamBuilder.Append(@"-r '");
                        commandLineParamBuilder.Append(renamedInputFileName);
                        commandLineParamBuilder.Append(@"' ");
                    }
                    else if (args[i].Equals(@"-st", StringComparison.OrdinalIgnoreCase))
                    {
                        // The value must parse as an int; a non-numeric value throws
                        // FormatException into the catch below and gives ErrorCommandParams.
                        string strValue = args[++i];
                        int.Parse(strValue);

                        commandLineParamBuilder.Append(@"-st '");
                        commandLineParamBuilder.Append(strValue);
                        commandLineParamBuilder.Append(@"s' ");
                    }
                    else if (args[i].Equals(@"-pl", StringComparison.OrdinalIgnoreCase))
                    {
                        // -pl switches the run into catalog mode: no order is processed, and -o is
                        // then not required.
                        productListFileName = args[++i];
                        createProductList = true;

                        commandLineParamBuilder.Append(@"-pl '");
                        commandLineParamBuilder.Append(productListFileName);
                        commandLineParamBuilder.Append(@"' ");
                    }
                    else if (args[i].Equals(@"-de", StringComparison.OrdinalIgnoreCase))
                    {
                        // -de takes no value and is appended as typed, without quotes or a
                        // trailing space.
                        displayErrors = true;
                        commandLineParamBuilder.Append(args[i]);
                    }
                    else if (args[i].Equals(@"-pb", StringComparison.OrdinalIgnoreCase))
                    {
                        string strValue = args[++i];
                        // Converts the given seconds to milliseconds, e.g. "-pb 5" gives 5000; a
                        // non-numeric value throws FormatException into the catch below.
                        processingBreak = int.Parse(strValue) * 1000;

                        commandLineParamBuilder.Append(@"-pb '");
                        commandLineParamBuilder.Append(strValue);
                        commandLineParamBuilder.Append(@"s' ");
                    }
                    else
                    {
                        // Any unrecognised token, including a stray value after a switch that
                        // takes none, stops parsing and returns ErrorCommandParams with the help
                        // text.
                        textInterfaceReturnCode = TextInterfaceReturnCode.ErrorCommandParams;
                        StringBuilder displayTextBuilder = new StringBuilder(@"TextInterface - Invalid command line parameter found!");
                        displayTextBuilder.Append(Environment.NewLine);
                        displayTextBuilder.Append(@"Unknown parameter: ");
                        displayTextBuilder.Append(args[i]);
                        displayTextBuilder.Append(Environment.NewLine);
                        displayTextBuilder.Append(CommandLineHelp());
                        TicketingMain.TraceError(displayTextBuilder.ToString(), (int)textInterfaceReturnCode);
                        TicketingMain.DisplayError(displayTextBuilder.ToString(), null, (int)textInterfaceReturnCode);
                        return textInterfaceReturnCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for missing switch values and unparsable numbers. The message shows only
                // the switches accepted before the failure, and the exception is traced before the
                // help text is appended.
                textInterfaceReturnCode = TextInterfaceReturnCode.ErrorCommandParams;
                StringBuilder displayTextBuilder = new StringBuilder("TextInterface - Command line parameter error:");
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(commandLineParamBuilder.ToString());
                TicketingMain.TraceExceptionHelper(displayTextBuilder.ToString() + ", Error: ", ex);
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(CommandLineHelp());
                TicketingMain.TraceError(displayTextBuilder.ToString(), (int)textInterfaceReturnCode);
                TicketingMain.DisplayError(displayTextBuilder.ToString(), ex, (int)textInterfaceReturnCode);
                return textInterfaceReturnCode;
            }
            // Nothing is traced for a run whose parameters did not parse; from here on the verbose
            // trace starts with a separator line and the accepted switches.
            Trace.Write(@"----------------------------------------------------------------------------------------------------", TraceLevel.Verbose, "CashDesk");
            Trace.Write(@"TextInterface: " + commandLineParamBuilder.ToString(), TraceLevel.Verbose, "CashDesk");

            // Check for required parameter settings.
            if ((!createProductList && (string.IsNullOrEmpty(outputFileName))) ||
                (createProductList && string.IsNullOrEmpty(productListFileName)))
            {
                // Order mode needs an output file name, and catalog mode needs a non-empty product
                // list file name. An input file is not required: without -i the shopping basket
                // path below is taken.
                textInterfaceReturnCode = TextInterfaceReturnCode.ErrorCommandParams;
                StringBuilder displayTextBuilder = new StringBuilder(@"TextInterface - Not all required command line parameters specified!");
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(commandLineParamBuilder.ToString());
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(CommandLineHelp());
                TicketingMain.TraceError(displayTextBuilder.ToString(), (int)textInterfaceReturnCode);
                TicketingMain.DisplayError(displayTextBuilder.ToString(), null, (int)textInterfaceReturnCode);
                return textInterfaceReturnCode; ;
            }

            // Obtain a reference to the remote cash desk.
            ITicketing remoteCashDeskLogic = null;

            // Filled through the out parameter of CreateRemoteCashDesk; its Tag is stored with the
            // product catalog when one is built.
            ApplicationInfo cashDeskInfo = null;

            try
            {
                // A null reference means creation failed or the cash desk is busy. It is not
                // traced here, and it is displayed only with -de.
                remoteCashDeskLogic = TicketingMain.CreateRemoteCashDesk(out cashDeskInfo);
                if (remoteCashDeskLogic == null)
                {
                    string message = @"TextInterface - Error while creating remote object or cash desk busy.";
                    textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;

                    if (displayErrors)
                        TicketingMain.DisplayError(message, null, (int)textInterfaceReturnCode);

                    return textInterfaceReturnCode;
                }
            }
            catch (Exception ex)
            {
                // Exceptions while connecting give InternalApplicationError and are always traced,
                // but are displayed only with -de.
                textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;
                string message = @"TextInterface - Error during initialization: ";
                TicketingMain.TraceExceptionHelper(message, ex);

                if (displayErrors)
                    TicketingMain.DisplayError(message, ex, (int)textInterfaceReturnCode);

                return textInterfaceReturnCode;
            }

            // Retrieve the product catalog.
            try
            {
                // Catalog mode always fetches fresh price lists, writes the readable product list
                // file plus the binary cache, and replaces the shared dictionary.
                if (createProductList)
                {
                    IList<PriceList> priceLists = remoteCashDeskLogic.GetPriceLists(new PriceListOptions(true));
                    _productDictionary = CreateProductList(cashDeskInfo.Tag, priceLists, createProductList, productListFileName);
                }
                else
                {
                    // Order mode prefers the binary cache. Any import failure is only traced and
                    // leaves definitionsAreImported false, so the code falls back to the price
                    // lists instead of aborting.
                    bool definitionsAreImported = false;

                    try
                    {
                        ApplicationData applicationData = ImportApplicationData(CreateApplicationDataPath());
                        if (applicationData != null)
                        {
                            _productDictionary = applicationData.ProductDefinitions;
                            definitionsAreImported = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        TicketingMain.TraceExceptionHelper(@"TextInterface - Error while importing product definitions: ", ex);
                    }

                    // The catalog is rebuilt only when an input file is given, because its lines
                    // refer to products by catalog number. The rebuild also rewrites the binary
                    // cache. Without an input file the shopping basket path continues with
                    // whatever dictionary is present.
                    if (!definitionsAreImported && !string.IsNullOrEmpty(inputFileName))
                    {
                        IList<PriceList> priceLists = remoteCashDeskLogic.GetPriceLists(new PriceListOptions(true));
                        _productDictionary = CreateProductList(cashDeskInfo.Tag, priceLists, false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // File-system exceptions here come from writing the product list or the cache
                // file, so they map to OutputFileCouldNotBeCreated; every other exception maps to
                // InternalApplicationError.
                textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;
                if ((ex is UnauthorizedAccessException) ||
                    (ex is DirectoryNotFoundException) ||
                    (ex is PathTooLongException))
                {
                    textInterfaceReturnCode = TextInterfaceReturnCode.OutputFileCouldNotBeCreated;
                }
                string message = @"TextInterface - Error while reading/creating product catalog: ";
                TicketingMain.TraceExceptionHelper(message, ex);
                if (displayErrors)
                    TicketingMain.DisplayError(message, ex, (int)textInterfaceReturnCode);
                return textInterfaceReturnCode;
            }

            // Create ticket production order list from input file and process it.
            if (!createProductList)
            {
                // Both stay null if processing throws; the output step then still creates the
                // output file, but leaves it empty.
                TicketHandlingOrder ticketOrder = null;
                TicketHandlingResult productionResult = null;

                if (!string.IsNullOrEmpty(inputFileName))
                {
                    try
                    {
                        // A non-OK code from parsing returns at once, so no output file is written
                        // and the input file is left untouched.
                        textInterfaceReturnCode = CreateTicketOrderFromFile(inputFileName, out ticketOrder);
                        if (textInterfaceReturnCode != TextInterfaceReturnCode.OK)
                        {
                            string message = @"TextInterface - Error while creating product order.";
                            TicketingMain.TraceError(message, (int)textInterfaceReturnCode);
                            if (displayErrors)
                                TicketingMain.DisplayError(message, null, (int)textInterfaceReturnCode);
                            return textInterfaceReturnCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        // File access problems on the input file map to ErrorInInputFile. Other
                        // exceptions, such as an unparsable number, an unknown product number or
                        // an unsupported price request line, map to InternalApplicationError.
                        textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;
                        if ((ex is UnauthorizedAccessException) ||
                            (ex is DirectoryNotFoundException) ||
                            (ex is FileNotFoundException) ||
                            (ex is PathTooLongException))
                        {
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                        }
                        string message = @"TextInterface - Error while creating order data: ";
                        TicketingMain.TraceExceptionHelper(message, ex);
                        if (displayErrors)
                            TicketingMain.DisplayError(message, ex, (int)textInterfaceReturnCode);
                        return textInterfaceReturnCode;
                    }

                    try
                    {
                        // A result with Successful false becomes OperationTerminatedByUser. An
                        // exception here only records logMessage and does not return, so the
                        // output and input-file handling below still run.
                        productionResult = ProcessOrderTransaction(ticketOrder, DateTime.Now, processingBreak, remoteCashDeskLogic);
                        if (productionResult.Successful == false)
                            textInterfaceReturnCode = TextInterfaceReturnCode.OperationTerminatedByUser;
                    }
                    catch (Exception ex)
                    {
                        textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;
                        logMessage = @"TextInterface - Error while processing production/cancelation order: ";
                        TicketingMain.TraceExceptionHelper(logMessage, ex);
                    }
                }
                else
                {
                    try
                    {
                        // In basket mode the cash desk returns both the order and its result.
                        // CompleteTicketOrder then adds the properties the output writer reads,
                        // because basket entries do not carry them.
                        TicketHandlingOrderAndResult ticketOrderAndResult = ProcessShoppingBasketTransaction(DateTime.Now, processingBreak, remoteCashDeskLogic);
                        ticketOrder = ticketOrderAndResult.Order;
                        productionResult = ticketOrderAndResult.Result;
                        CompleteTicketOrder(ticketOrder);
                        if (ticketOrderAndResult.Successful == false)
                            textInterfaceReturnCode = TextInterfaceReturnCode.OperationTerminatedByUser;
                    }
                    catch (Exception ex)
                    {
                        textInterfaceReturnCode = TextInterfaceReturnCode.InternalApplicationError;
                        logMessage = @"TextInterface - Error while processing shopping basket production: ";
                        TicketingMain.TraceExceptionHelper(logMessage, ex);
                    }
                }

                try
                {
                    // Always attempted in order mode, even after a processing failure, so an
                    // output file exists whenever the run got this far.
                    CreateProcessingOutput(outputFileName, ticketOrder, productionResult);
                }
                catch (Exception ex)
                {
                    if (textInterfaceReturnCode == TextInterfaceReturnCode.OK)
                        textInterfaceReturnCode = TextInterfaceReturnCode.OutputFileCouldNotBeCreated;
                    string message = @"TextInterface - Error while creating output data: ";
                    TicketingMain.TraceExceptionHelper(message, ex);
                    if (string.IsNullOrEmpty(logMessage))
                        logMessage = message;
                }

                try
                {
                    // The input file is moved, appended or deleted even when processing failed, as
                    // long as it was read without error.
                    if (!string.IsNullOrEmpty(inputFileName))
                        PerformInputFileHandling(inputFileName, renamedInputFileName, deleteInputFile);
                }
                catch (Exception ex)
                {
                    if (textInterfaceReturnCode == TextInterfaceReturnCode.OK)
                        textInterfaceReturnCode = TextInterfaceReturnCode.InputFileHandlingError;
                    string message = @"TextInterface - Error while processing input file handling: ";
                    TicketingMain.TraceExceptionHelper(message, ex);
                    if (string.IsNullOrEmpty(logMessage))
                        logMessage = message;
                }
            }
            // Errors that returned earlier have already displayed their own message; this shows
            // the first recorded message only for failures in the processing, output or input-file
            // steps, and only with -de.
            if (((textInterfaceReturnCode != TextInterfaceReturnCode.OK) && !string.IsNullOrEmpty(logMessage)) && displayErrors)
            {
                TicketingMain.DisplayError(logMessage, null, (int)textInterfaceReturnCode);
            }
            return textInterfaceReturnCode;
        }

        #endregion

        #region Private static methods

        // String tokens & names.
        private const string _catalogTokenSeperator = @";";
        /// <summary>
        /// Tab is the column separator both for reading order file lines and for writing output
        /// lines, so the input and output formats share it.
        /// </summary>
        private static string _tokenDelimiter = "\t";
        /// <summary>
        /// Keys of the per-entry PropertyDictionary. Values are stored while the order is built and
        /// read back when the output line is written.
        /// </summary>
        private static string _propertyProductNumber = @"ProductNumber";
        private static string _propertyTransactionType = @"TransactionType";
        private static string _propertyTicketHandlingType = @"TicketHandlingType";
        private static string _propertyUserId = @"UserID";
        /// <summary>
        /// Fixed file name of the binary product catalog cache, placed in the directory returned by
        /// TicketingMain.CreateApplicationDataDir.
        /// </summary>
        private const string _productDictionaryName = @"TorvoZo.TicketingApplication.CatalogDefinitions.bin";

        // Product dictionary, that is filled during runtime with product list definitions.
        private static Dictionary<uint, ProductDefinition> _productDictionary = new Dictionary<uint, ProductDefinition>();

        /// <summary>
        /// Creates a production/cancelation order from the specified file.
        /// </summary>
        /// <param name="inputFileName">The input file name.</param>
        /// <param name="ticketOrder">The ticket production order.</param>
        /// <returns>Return code of the order creation.</returns>
        private static TextInterfaceReturnCode CreateTicketOrderFromFile(string inputFileName, out TicketHandlingOrder ticketOrder)
        {
            // Reads the whole file before building anything. Each line is either a
            // production/cancelation line ("1") or a contact line ("7"). Contact links are
            // resolved after the last line, so contact lines may come before or after the order
            // lines that use them. The shared product dictionary must already be loaded, because
            // every order line is looked up in it.
            if (string.IsNullOrEmpty(inputFileName))
                throw new ArgumentNullException("inputFileName");

            Trace.Write("TextInterface.CreateOrderFromFile() entered", TraceLevel.Verbose, "CashDesk");
            TextInterfaceReturnCode textInterfaceReturnCode = TextInterfaceReturnCode.OK;
            ticketOrder = null;

            // The comma separates the list elements inside tokens 10 and 11 of an order line.
            string tokenDelimiter = _tokenDelimiter;
            string seperator = @",";

            // Maps each production entry's Id to the raw contact definition numbers listed for it;
            // these are matched to ContactDefinition objects only once all contact lines are
            // known.
            Dictionary<Guid, List<string>> productionOrderDictionary = new Dictionary<Guid, List<string>>();
            List<ContactDefinition> contactDefinitions = new List<ContactDefinition>();

            // Create order data.
            using (StreamReader reader = new StreamReader(inputFileName, Encoding.Default))
            {
                // Stays null until the first order line; that line fixes whether the whole file is
                // a production or a cancelation order.
                bool? isProductionCommand = null;

                // Process strings of the input file.
                Trace.Write("TextInterface.CreateOrderFromFile() - Order lines:", TraceLevel.Verbose, "CashDesk");
                bool isContactDataLine = false;
                string inputLine;

                // Reading stops at end of file or at the first empty line, so anything after a
                // blank line is ignored.
                while (!string.IsNullOrEmpty(inputLine = reader.ReadLine()))
                {
                    Trace.Write(inputLine, TraceLevel.Verbose, "CashDesk");
                    // StringSplitOptions.None keeps empty tokens, so every column keeps its
                    // position even when some are blank.
                    string[] tokenList = inputLine.Split(new[] { tokenDelimiter }, StringSplitOptions.None);
                    if (tokenList.Length == 0)
                    {
                        textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                        Trace.Write("InputFileDataError - Wrong number of tokens found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                        break;
                    }

                    // Check command type
                    if (tokenList[0].Equals(@"1", StringComparison.OrdinalIgnoreCase))
                    {
                        // Production order item
                        isContactDataLine = false;
                    }
                    else if (tokenList[0].Equals(@"7", StringComparison.OrdinalIgnoreCase))
                    {
                        // Contact item
                        isContactDataLine = true;
                    }
                    else
                    { 
                        // Any first token other than "1" or "7" ends reading with
                        // ErrorInInputFile; the order built so far is not returned as usable.
                        textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                        Trace.Write("InputFileDataError - Not supported or invalid transaction type in input data found: " + tokenList[0], TraceLevel.Error, "CashDesk");
                        break;
                    }
                    // Process either contact or production order data section
                    if (isContactDataLine)
                    {
                        // Contact data section - parse tokens.
                        if (tokenList.Length < 3) // minimum number of tokens
                        {
                            // A contact line needs at least three tokens: "7", a non-empty
                            // definition number, and at least one data token.
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                            Trace.Write("InputFileDataError - Wrong number of tokens found for contact definition! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                            break;
                        }
                        if (string.IsNullOrEmpty(tokenList[1]))
                        {
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                            Trace.Write("InputFileDataError - No valid contact definition number in input data found.", TraceLevel.Error, "CashDesk");
                            break;
                        }

                        // The definition number in token 1 is what token 10 of order lines refers
                        // to; the lookup is case-insensitive.
                        ContactDefinition contactDefinition = new ContactDefinition(tokenList[1]);

                        // Each further token has the form "X:value", e.g. "L:Doe" sets LastName to
                        // "Doe". Empty tokens are skipped, unknown prefixes are only traced, and
                        // failed birthdate, gender, nationality or image values are traced while
                        // the contact is still added.
                        for (int tokenIndex = 2; tokenIndex < tokenList.Length; tokenIndex++)
                        {
                            if (!string.IsNullOrEmpty(tokenList[tokenIndex]))
                            {
                                switch (tokenList[tokenIndex].Substring(0, 2))
                                {
                                    case "F:": // first name
                                        contactDefinition.FirstName = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "L:": // last name
                                        contactDefinition.LastName = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "B:":
                                        try
                                        {
                                            // DateTime.Parse uses the current culture, so the
                                            // accepted birthdate format depends on the machine
                                            // settings.
                                            contactDefinition.Birthdate = new Date(DateTime.Parse(tokenList[tokenIndex].Substring(2)));
                                        }
                                        catch
                                        {
                                            Trace.Write("InputFileDataError - Invalid contact birthdate in input data found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                                        }
                                        break;
                                    case "G:":
                                        try
                                        {
                                            // Enum.Parse is case-insensitive here and also accepts
                                            // numeric strings.
                                            contactDefinition.Gender = (GenderType)Enum.Parse(typeof(GenderType), tokenList[tokenIndex].Substring(2), true);
                                        }
                                        catch
                                        {
                                            Trace.Write("InputFileDataError - Invalid contact gender in input data found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                                        }
                                        break;
                                    case "P:":
                                        contactDefinition.Phone = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "E:":
                                        contactDefinition.Email = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "S:":
                                        contactDefinition.Salutation = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "A:":
                                        contactDefinition.AddressLine = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "C:":
                                        contactDefinition.City = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "Z:":
                                        contactDefinition.ZipCode = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "N:":
                                        try
                                        {
                                            contactDefinition.CountryCode = (CountryCode)Enum.Parse(typeof(CountryCode), tokenList[tokenIndex].Substring(2), true);
                                        }
                                        catch
                                        {
                                            Trace.Write("InputFileDataError - Invalid contact nationality in input data found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                                        }
                                        break;
                                    case "R:":
                                        contactDefinition.RegionName = tokenList[tokenIndex].Substring(2);
                                        break;
                                    case "I:":
                                        // An empty file name after "I:" is traced and the image is
                                        // skipped; only the switch is left, and the other tokens
                                        // are still processed.
                                        string photoFile = tokenList[tokenIndex].Substring(2);
                                        if (string.IsNullOrEmpty(photoFile))
                                        {
                                            Trace.Write("InputFileDataError - Invalid file name for contact image in input data found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                                            break;
                                        }
                                        try
                                        {
                                            // A relative image path is taken relative to the input
                                            // file's folder; Path.Combine returns a rooted photo
                                            // path unchanged.
                                            string dictionary = Path.GetDirectoryName(inputFileName);
                                            if (!string.IsNullOrEmpty(dictionary))
                                                photoFile = Path.Combine(dictionary, photoFile);
                                            // The image is scaled to fit 600x800 before
                                            // conversion. The PhotoType is found by name from
                                            // Photo.ImageType, so both enums must share member
                                            // names, or the exception is traced and the image
                                            // dropped.
                                            Photo photo = new Photo(SizeImage(System.Drawing.Image.FromFile(photoFile)));
                                            contactDefinition.PhotoDefinition = new PhotoDefinition((PhotoType)Enum.Parse(typeof(PhotoType), photo.ImageType.ToString()), photo.Height, photo.Width, photo.DataLength, photo.GetData());
                                        }
                                        catch
                                        {
                                            Trace.Write(string.Format("InputFileDataError - Error loading contact image with name '{0}' in input data found! Line={1}", photoFile, inputLine), TraceLevel.Error, "CashDesk");
                                        }
                                        break;
                                    default:
                                        Trace.Write("InputFileDataError - Unknown contact data type in input data found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                                        break;
                                }
                            }
                        }
                        contactDefinitions.Add(contactDefinition);
                    }
                    else
                    { 
                        // Production order section - parse tokens.
                        if (tokenList.Length < 9 || tokenList.Length > 12)
                        {
                            // An order line has 9 required tokens plus up to three optional ones:
                            // user ID (9), contact definition numbers (10) and contact GUIDs (11).
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                            Trace.Write("InputFileDataError - Wrong number of tokens found! Line=" + inputLine, TraceLevel.Error, "CashDesk");
                            break;
                        }

                        // The numeric and date tokens (0, 2, 3, 4, 8) use Parse, so malformed
                        // values throw out of this method instead of setting ErrorInInputFile;
                        // DateTime.Parse again follows the current culture.
                        int transactionType = int.Parse(tokenList[0]);
                        if (string.IsNullOrEmpty(tokenList[1]))
                        {
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                            Trace.Write("InputFileDataError - No valid transaction number in input data found.", TraceLevel.Error, "CashDesk");
                            break;
                        }
                        string transactionNumber = tokenList[1];
                        int productNumberId = int.Parse(tokenList[2]);
                        // Token 3 is the catalog product number and must be a key of the product
                        // dictionary, or GetProductDefinition throws.
                        uint productNumber = uint.Parse(tokenList[3]);
                        DateTime orderTimestamp = DateTime.Parse(tokenList[4]);

                        int ticketMediaType = int.Parse(tokenList[5]);
                        string ticketMediaTypeString = null;
                        // The break in the default case only leaves the switch, so the return code
                        // is checked right after it to stop reading.
                        switch (ticketMediaType)
                        {
                            case 0: ticketMediaTypeString = @"Swatch"; break;
                            case 1: ticketMediaTypeString = @"Keycard"; break;
                            case 2: ticketMediaTypeString = @"Barcode"; break;
                            default:
                                textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                                Trace.Write("InputFileDataError - Invalid ticket media type in input data found: " + tokenList[5], TraceLevel.Error, "CashDesk");
                                break;
                        }

                        if (textInterfaceReturnCode != TextInterfaceReturnCode.OK)
                            break;

                        // Token 8 is the ticket handling type; it decides between production and
                        // cancelation and is later echoed as the status column of successful
                        // lines.
                        int ticketHandlingType = int.Parse(tokenList[8]);

                        // Value 2 is rejected with an exception, not with an error code, so the
                        // caller reports it as InternalApplicationError.
                        if (ticketHandlingType == 2)
                        {
                            throw new NotSupportedException("Command 'Price Request' is not supported.");
                        }

                        // Example: a first order line with type 1 makes the file a production
                        // order. A later line with any other type then ends reading with
                        // ErrorInInputFile, and the same happens the other way round.
                        if (isProductionCommand == null)
                        {
                            isProductionCommand = (ticketHandlingType == 1);
                        }
                        else if (isProductionCommand.Value != (ticketHandlingType == 1))
                        {
                            textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                            Trace.Write("InputFileDataError - Command is different within one input file!", TraceLevel.Error, "CashDesk");
                            break;
                        }

                        // The optional user ID is only stored as a property and written back
                        // unchanged in the output line.
                        string productionOrderPermissionIdString = null;
                        if ((tokenList.Length > 9) && !string.IsNullOrEmpty(tokenList[9]))
                            productionOrderPermissionIdString = tokenList[9];

                        List<string> linkedContacts = new List<string>();
                        // Token 10 keeps its empty elements, e.g. "C1,,C2" gives three elements,
                        // so the element position can become the contact sequence number later.
                        if ((tokenList.Length > 10) && !string.IsNullOrEmpty(tokenList[10]))
                        {
                            string[] contactIdList = tokenList[10].Split(new[] { seperator }, StringSplitOptions.None);
                            for (int productionContactIdx = 0; productionContactIdx < contactIdList.Length; productionContactIdx++)
                            {
                                linkedContacts.Add(contactIdList[productionContactIdx]);
                            }
                        }

                        List<Guid?> contactIds = new List<Guid?>();
                        // An empty element adds a null placeholder so the GUIDs stay aligned with
                        // unit positions; a malformed GUID throws FormatException out of this
                        // method.
                        if ((tokenList.Length > 11) && !string.IsNullOrEmpty(tokenList[11]))
                        {
                            string[] contactIdList = tokenList[11].Split(new[] { seperator }, StringSplitOptions.None);
                            for (int productionContactIdx = 0; productionContactIdx < contactIdList.Length; productionContactIdx++)
                            {
                                if (string.IsNullOrEmpty(contactIdList[productionContactIdx]))
                                    contactIds.Add(null);
                                else
                                    contactIds.Add(new Guid(contactIdList[productionContactIdx]));
                            }
                        }

                        // Actual values of order.
                        ProductDefinition productDefinition = GetProductDefinition(productNumber);
                        // The order object is created lazily from the first order line, so a file
                        // with only contact lines leaves ticketOrder null with an OK return code.
                        if (ticketOrder == null)
                        {
                            if (isProductionCommand == true)
                                ticketOrder = new TicketProductionOrder();
                            else
                                ticketOrder = new TicketCancelationOrder();
                        }
                        TicketHandlingOrderEntry ticketOrderEntry = null;
                        if (isProductionCommand == true)
                        {
                            // Names, category and package flag come from the catalog entry, not
                            // from the file, so the file only needs the product number.
                            ticketOrderEntry = new TicketProductionOrderEntry(productDefinition.ContractorName,
                                                                                     productDefinition.ProductName,
                                                                                     productDefinition.ConsumerCategory,
                                                                                     productNumberId,
                                                                                     ticketMediaTypeString,
                                                                                     orderTimestamp,
                                                                                     false,
                                                                                     transactionNumber,
                                                                                     productDefinition.IsPackage);
                            TicketProductionOrderEntry productionOrderEntry = ticketOrderEntry as TicketProductionOrderEntry;
                            foreach(Guid? id in contactIds)
                            {
                                productionOrderEntry.ContactIds.Add(id);
                            }
                            // Only entries that list contact numbers are recorded for the
                            // resolution pass after reading.
                            if (linkedContacts.Count > 0)
                            {
                                productionOrderDictionary.Add(ticketOrderEntry.Id, linkedContacts);
                            }
                        }
                        else
                        {
                            // Cancelation entries ignore the user-contact tokens 10 and 11.
                            ticketOrderEntry = new TicketCancelationOrderEntry( productDefinition.ContractorName,
                                                                                productDefinition.ProductName,
                                                                                productDefinition.ConsumerCategory,
                                                                                productNumberId,
                                                                                ticketMediaTypeString,
                                                                                transactionNumber);
                        }
                        // These properties let the output writer find the catalog entry and echo
                        // the transaction and handling types for this entry.
                        ticketOrderEntry.PropertyDictionary.Add(_propertyProductNumber, productNumber.ToString());
                        ticketOrderEntry.PropertyDictionary.Add(_propertyTicketHandlingType, ticketHandlingType.ToString());
                        ticketOrderEntry.PropertyDictionary.Add(_propertyTransactionType, transactionType.ToString());
                        if (productionOrderPermissionIdString != null)
                            ticketOrderEntry.PropertyDictionary.Add(_propertyUserId, productionOrderPermissionIdString);
                        ticketOrder.AddOrderEntry(ticketOrderEntry);
                    }
                }
                // Links are resolved only when reading succeeded, because after an early break the
                // order may be incomplete.
                if (textInterfaceReturnCode == TextInterfaceReturnCode.OK)
                {
                    // Resolve contact indexes
                    foreach(KeyValuePair<Guid, List<string>> pair in productionOrderDictionary)
                    {
                        // Every key came from an entry that was added to this order, so a missing
                        // entry is treated as an internal inconsistency.
                        TicketProductionOrderEntry ticketProductionEntry = GetTicketProductionOrderEntry(pair.Key, ticketOrder);
                        if (ticketProductionEntry == null)
                        {
                            throw new InvalidOperationException(string.Format("Production order entry with ID '{0}' not found!", pair.Key.ToString()));
                        }
                        // The index is the element's position in token 10, and it advances for
                        // empty elements too. For example, "C1,,C2" gives C1 sequence 0 and C2
                        // sequence 2, matching the units and sub tickets that the output step
                        // numbers.
                        int index = 0;
                        foreach (string contactIndex in pair.Value)
                        {
                            ContactDefinition contactDefinition = null;
                            if (!string.IsNullOrEmpty(contactIndex))
                            {
                                contactDefinition = GetContactDefinition(contactIndex, contactDefinitions);
                                if (contactDefinition == null)
                                {
                                    // An unknown contact number stops at once with
                                    // ErrorInInputFile, and the "finished" trace below is not
                                    // written.
                                    textInterfaceReturnCode = TextInterfaceReturnCode.ErrorInInputFile;
                                    Trace.Write(string.Format("InputFileDataError - Contact definition with number '{0}' not found in input file!", contactIndex), TraceLevel.Error, "CashDesk");
                                    return textInterfaceReturnCode;
                                }
                                contactDefinition.SequenceNumber = index;
                                ticketProductionEntry.ContactDefinitions.Add(contactDefinition);
                            }
                            ++index;
                        }
                    }
                }
            }
            Trace.Write("TextInterface.CreateOrderFromFile() finished", TraceLevel.Verbose, "CashDesk");
            return textInterfaceReturnCode;
        }

        /// <summary>
        /// Every product number passed here must exist in the shared dictionary; both order parsing
        /// and output writing rely on this throwing for unknown numbers.
        /// </summary>
        private static ProductDefinition GetProductDefinition(uint productNumber)
        {
            if (_productDictionary.ContainsKey(productNumber) == false)
            {
                throw new InvalidOperationException(@"Product could not be found in catalog - Product number is: " + productNumber);
            }
            return _productDictionary[productNumber];
        }

        /// <summary>
        /// Resolves the product number for the specified article.
        /// </summary>
        /// <param name="contractorName">The contractor name.</param>
        /// <param name="productName">The product name.</param>
        /// <param name="consumerCategory">The consumer category name.</param>
        /// <returns>The product number or uint.MaxValue if it could not be found.</returns>
        private static uint GetProductNumber(string contractorName, string productName, string consumerCategory)
        {
            // Searches the shared dictionary linearly. Contractor and product names match
            // case-insensitively, but the consumer category must match exactly, including case. A
            // null or empty category accepts the first name match in enumeration order.
            if (contractorName == null)
                throw new ArgumentNullException("contractorName");

            if (productName == null)
                throw new ArgumentNullException("productName");

            foreach (ProductDefinition productDefinition in _productDictionary.Values)
            {
                if (productDefinition.ContractorName.Equals(contractorName, StringComparison.OrdinalIgnoreCase) &&
                    productDefinition.ProductName.Equals(productName, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(consumerCategory) || productDefinition.ConsumerCategory.Equals(consumerCategory))
                        return productDefinition.ProductNumber;
                }
            }
            // uint.MaxValue is the "not found" marker that CompleteTicketOrder checks before
            // storing a number.
            return uint.MaxValue;
        }

        /// <summary>
        /// Completes the specified ticket production order.
        /// </summary>
        /// <param name="ticketOrder">The ticket order to complete.</param>
        private static void CompleteTicketOrder(TicketHandlingOrder ticketOrder)
        {
            // The foreach casts every entry to TicketProductionOrderEntry, so the order must hold
            // only production entries. Values already present are kept. A missing product number
            // is added only when it can be resolved; otherwise the output falls back to the
            // entry's own names and product number "0". Handling and transaction type default to
            // "1".
            if (ticketOrder == null)
                throw new ArgumentNullException("ticketOrder");

            foreach (TicketProductionOrderEntry orderEntry in ticketOrder.OrderEntries)
            {
                if (!orderEntry.PropertyDictionary.ContainsKey(_propertyProductNumber))
                {
                    uint productNumber = GetProductNumber(orderEntry.ContractorName, orderEntry.ProductName, orderEntry.ConsumerCategory);
                    if (productNumber != uint.MaxValue)
                        orderEntry.PropertyDictionary.Add(_propertyProductNumber, productNumber.ToString());
                }
                if (!orderEntry.PropertyDictionary.ContainsKey(_propertyTicketHandlingType))
                {
                    orderEntry.PropertyDictionary.Add(_propertyTicketHandlingType, "1");
                }
                if (!orderEntry.PropertyDictionary.ContainsKey(_propertyTransactionType))
                {
                    orderEntry.PropertyDictionary.Add(_propertyTransactionType, "1");
                }
            }
        }

        /// <summary>
        /// Processes the specified ticket order.
        /// </summary>
        /// <param name="ticketOrder">The ticket order to process.</param>
        /// <param name="timestamp">The ticket processing timestamp.</param>
        /// <param name="processingBreak">The processing break in seconds.</param>
        /// <param name="remoteCashDeskLogic">A reference to the remote cash desk including the entire business logic.</param>
        /// <returns>A ticket order result.</returns>
        private static TicketHandlingResult ProcessOrderTransaction(TicketHandlingOrder ticketOrder, DateTime timestamp, int? processingBreak, ITicketing remoteCashDeskLogic)
        {
            // The empty result object of the matching type is returned as it is when the order has
            // no entries, and then the remote cash desk is not called.
            if (ticketOrder == null)
                throw new ArgumentNullException("ticketOrder");

            if (remoteCashDeskLogic == null)
                throw new ArgumentNullException("remoteCashDeskLogic");

            TicketHandlingResult productionResult = null;

            if (ticketOrder is TicketProductionOrder)
                productionResult = new TicketProductionResult();
            else
                productionResult = new TicketCancelationResult();

            if ((ticketOrder.OrderEntries != null) && (ticketOrder.OrderEntriesCount > 0))
            {
                // processingBreak arrives already converted to milliseconds by the command line
                // parsing, or null.
                TicketHandlingSettings ticketHandlingSettings = new TicketHandlingSettings(processingBreak);

                if (ticketOrder is TicketProductionOrder)
                {
                    // The cast is guarded by the type test above, so production orders go to
                    // ProduceOrder and every other order to CancelOrder.
                    productionResult = remoteCashDeskLogic.ProduceOrder((TicketProductionOrder)ticketOrder, ticketHandlingSettings, timestamp);
                    if (productionResult.Successful == false)
                    {
                        Trace.Write(@"TextInterface.ProduceOrder - Ticket production terminated with errors.", TraceLevel.Verbose, "CashDesk");
                    }
                }
                else
                {
                    productionResult = remoteCashDeskLogic.CancelOrder((TicketCancelationOrder)ticketOrder, ticketHandlingSettings, timestamp);
                    if (productionResult.Successful == false)
                    {
                        Trace.Write(@"TextInterface.CancelOrder - Ticket cancelation terminated with errors.", TraceLevel.Verbose, "CashDesk");
                    }
                }
            }

            return productionResult;
        }

        /// <summary>
        /// Creates the processing output file.
        /// </summary>
        /// <param name="fileName">The output file's name.</param>
        /// <param name="ticketHandlingOrder">The ticket handling order that shall be processed.</param>
        /// <param name="ticketHandlingResult">The ticket handling result.</param>
        private static void CreateProcessingOutput(string fileName, TicketHandlingOrder ticketHandlingOrder, TicketHandlingResult ticketHandlingResult)
        {
            // Writes one line per ticket or sub ticket for production, or one line per cancelation
            // result, with padding lines for units that have no result. Lines are written in
            // order-entry order, and the result entries are walked in step with them.
            Trace.Write(@"TextInterface.CreateProcessingOutput - Created result data:", TraceLevel.Verbose, "CashDesk");
            // The old file is removed and a new one created before the null check below, so a
            // failed run still leaves an empty output file.
            if (File.Exists(fileName))
                File.Delete(fileName);

            using (StreamWriter writer = File.CreateText(fileName))
            {
                if ((ticketHandlingOrder == null) || (ticketHandlingResult == null))
                    return;

                bool isCancelationProcessing = ticketHandlingOrder is TicketCancelationOrder;

                // The cast requires OrderEntries to be a List<TicketHandlingOrderEntry>. Sorting
                // groups entries of the same product next to each other before results are matched
                // by name.
                if (isCancelationProcessing)
                {
                    ((List<TicketHandlingOrderEntry>)ticketHandlingOrder.OrderEntries).Sort(SortOrderEntry);
                }

                // Production results are taken strictly in sequence: for each unit of each entry,
                // one main result is expected, followed by its sub-entry results.
                int productionResultIndex = 0;
                int cancelationProductQuantity = 0;
                foreach (TicketHandlingOrderEntry orderEntry in ticketHandlingOrder.OrderEntries)
                {
                    // Entries without a product number property use their own names and "0" in the
                    // output. A number that is present must exist in the catalog, or
                    // GetProductDefinition throws.
                    string productNumberStr = orderEntry.GetProperty(_propertyProductNumber);
                    ProductDefinition productDefinition = null;
                    if (productNumberStr != null)
                    {
                        productDefinition = GetProductDefinition(uint.Parse(productNumberStr));
                    }
                    StringBuilder dataNameBuilder = new StringBuilder();
                    if (productDefinition != null)
                    {
                        dataNameBuilder.Append(productDefinition.ProductName);
                        if (!string.IsNullOrEmpty(productDefinition.ConsumerCategory))
                        {
                            dataNameBuilder.Append(" - ");
                            dataNameBuilder.Append(productDefinition.ConsumerCategory);
                        }
                    }
                    else
                    {
                        dataNameBuilder.Append(orderEntry.ProductName);
                        if (!string.IsNullOrEmpty(orderEntry.ConsumerCategory))
                        {
                            dataNameBuilder.Append(" - ");
                            dataNameBuilder.Append(orderEntry.ConsumerCategory);
                        }
                    }
                    string productNumber = (productDefinition != null) ? productDefinition.ProductNumber.ToString() : @"0";
                    string userId = orderEntry.GetProperty(_propertyUserId);

                    if (!isCancelationProcessing)
                    {
                        // a package's contacts are numbered by its sub tickets, as the cash desk assigns them
                        int subTicketIndex = 0;
                        // One pass per ordered unit. The pass stops early when the results are
                        // used up, so missing results produce no lines.
                        for (int i = 0; i < orderEntry.ProductQuantity; i++)
                        {
                            TicketProductionResultEntry productionResultEntry = null;
                            if (ticketHandlingResult.ResultEntriesCount <= productionResultIndex)
                                break;
                            productionResultEntry = ticketHandlingResult.GetResultEntry(productionResultIndex++) as TicketProductionResultEntry;
                            if (productionResultEntry != null)
                            {
                                string contactDefinitionNumber = null;
                                string contactId = null;
                                TicketProductionOrderEntry productionOrderEntry = orderEntry as TicketProductionOrderEntry;
                                // Contacts of a plain item belong to unit i. Contacts of a package
                                // item belong to its sub tickets and are handled in the loop
                                // below.
                                if ((productionOrderEntry.IsPackageItem == false) &&
                                    HandleContactEntry(productionOrderEntry, i))
                                {
                                    ContactDefinition contactDefinition = GetContactDefinition(productionOrderEntry, i);
                                    if (contactDefinition != null)
                                        contactDefinitionNumber = contactDefinition.DefinitionNumber;
                                    contactId = productionResultEntry.ContactId.HasValue ? productionResultEntry.ContactId.Value.ToString() : null;
                                }
                                // productionResultIndex has already moved past this entry, so the
                                // index minus one is the position of the main entry that the
                                // sub-entry scan starts from.
                                productionResultEntry = CheckAndCorrectProductionResultEntry(
                                                                    productionResultEntry,
                                                                    ticketHandlingResult,
                                                                    productionResultIndex - 1);

                                PrepareAndWriteProductionDataLine(writer, ticketHandlingResult, productionResultEntry, orderEntry, productNumber, dataNameBuilder.ToString(), userId, contactDefinitionNumber, contactId);

                                // add sub ticket entries
                                TicketProductionResultEntry subResultEntry = null;
                                bool notAvailable = false;
                                // Consumes the following sub-entry results for this unit. The loop
                                // stops at the first result that is not a sub entry, or when the
                                // writer reports an unsuccessful sub ticket.
                                while (ticketHandlingResult.ResultEntriesCount > productionResultIndex && !notAvailable)
                                {
                                    subResultEntry = ticketHandlingResult.GetResultEntry(productionResultIndex) as TicketProductionResultEntry;
                                    if (subResultEntry.SubEntry == true)
                                    {
                                        contactDefinitionNumber = null;
                                        contactId = null;

                                        if ((productionOrderEntry.IsPackageItem == true) &&
                                            HandleContactEntry(productionOrderEntry, subTicketIndex))
                                        {
                                            ContactDefinition contactDefinition = GetContactDefinition(productionOrderEntry, subTicketIndex);
                                            if (contactDefinition != null)
                                                contactDefinitionNumber = contactDefinition.DefinitionNumber;
                                            contactId = subResultEntry.ContactId.HasValue ? subResultEntry.ContactId.Value.ToString() : null;
                                        }
                                        // subTicketIndex counts only sub entries that are tickets
                                        // and is not reset between units. With two units of a
                                        // package with two sub tickets each, the contact sequence
                                        // numbers therefore run 0 to 3.
                                        if (subResultEntry.Ticket)
                                            ++subTicketIndex;

                                        notAvailable = PrepareAndWriteProductionDataLine(writer, ticketHandlingResult, subResultEntry, orderEntry, productNumber, subResultEntry.ProductName, userId, contactDefinitionNumber, contactId);
                                        ++productionResultIndex;
                                    }
                                    else
                                        notAvailable = true;
                                }
                                // For a package ordered more than once, the unit loop ends as soon
                                // as the sub-entry scan stopped on a failed sub ticket or on a
                                // result that is not a sub entry.
                                if ((notAvailable == true) && (productionOrderEntry != null) && (productionOrderEntry.IsPackageItem == true) && (productionOrderEntry.ProductQuantity > 1))
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The counter carries over between entries. Example: an entry of quantity
                        // 2 with three matching results writes three lines and leaves -1; a
                        // following entry of quantity 1 then brings it to 0 and writes nothing.
                        cancelationProductQuantity += orderEntry.ProductQuantity;
                        if (cancelationProductQuantity > 0)
                        {
                            // Matching is by names only, so two entries for the same product both
                            // receive every matching result.
                            List<TicketHandlingResultEntry> availableEntries = GetMatchingCancelationResults(orderEntry, ticketHandlingResult.ResultEntries);
                            if (availableEntries.Count > 0)
                            {
                                foreach (TicketCancelationResultEntry cancelationResultEntry in availableEntries)
                                {
                                    PrepareAndWriteCancelationDataLine(writer, ticketHandlingResult, cancelationResultEntry, orderEntry, productNumber, dataNameBuilder.ToString(), userId);
                                    --cancelationProductQuantity;
                                }
                            }

                            // Units without a matching result still get a line, written with a
                            // null result, which gives zero price and the
                            // OperationTerminatedByUser status.
                            while (cancelationProductQuantity > 0)
                            {
                                PrepareAndWriteCancelationDataLine(writer, ticketHandlingResult, null, orderEntry, productNumber, dataNameBuilder.ToString(), userId);
                                --cancelationProductQuantity;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the returned results for package entries and applies same return code of all entries if one of them is not available.
        /// </summary>
        /// <param name="productionResultEntry">The production result entry to check.</param>
        /// <param name="productionResult">The production result.</param>
        /// <param name="verifyStartIdx">The start index for checking.</param>
        /// <returns>The corrected production result entry.</returns>
        private static TicketProductionResultEntry CheckAndCorrectProductionResultEntry(TicketProductionResultEntry productionResultEntry, TicketHandlingResult productionResult, int verifyStartIdx)
        {
            // Only a successful main entry of a package is checked. If any of its following sub
            // entries failed, a copy is returned that carries that sub entry's error message, so
            // the whole package is reported from that one failure.
            if (productionResult == null)
                throw new ArgumentNullException("productionResult");

            if (productionResultEntry == null)
                throw new ArgumentNullException("productionResultEntry");

            if (productionResultEntry.IsPackage && !productionResultEntry.SubEntry && productionResultEntry.Successful)
            {
                int subEntryIdx = 1;
                TicketProductionResultEntry subEntry = null;
                bool notAvailable = false;
                // Scans from the entry after verifyStartIdx and stops at the end of the results or
                // at the first result that is not a sub entry.
                while (productionResult.ResultEntriesCount > verifyStartIdx + subEntryIdx && !notAvailable)
                {
                    subEntry = productionResult.GetResultEntry(verifyStartIdx + subEntryIdx) as TicketProductionResultEntry;
                    if (subEntry.SubEntry != true)
                        notAvailable = true;
                    else
                    { 
                        if (!subEntry.Successful)
                        {
                            // The copy keeps the main entry's names, counts, flags and price. It
                            // is only used for writing, and the result list is left unchanged.
                            return new TicketProductionResultEntry(productionResultEntry.ContractorName,
                                                                              productionResultEntry.ProductName,
                                                                              productionResultEntry.ConsumerCategory,
                                                                              productionResultEntry.TicketItemCount,
                                                                              subEntry.ErrorMessage,
                                                                              productionResultEntry.Ticket,
                                                                              productionResultEntry.SubEntry)
                            {
                                OrderItemPrice = productionResultEntry.OrderItemPrice,
                                IsPackage = productionResultEntry.IsPackage
                            };
                        }
                    }
                    ++subEntryIdx;
                }
            }
            return productionResultEntry;
        }

        /// <summary>
        /// Prepares the output data line for the specified product and writes it.
        /// </summary>
        /// <param name="writer">The output stream writer.</param>
        /// <param name="ticketHandlingResult">The ticket handling result.</param>
        /// <param name="ticketProductionResultEntry">The ticket production result entry.</param>
        /// <param name="ticketOrderEntry">The ticket production order entry.</param>
        /// <param name="productNumber">The number of the product.</param>
        /// <param name="name">The name of the product.</param>
        /// <param name="userId">The user ID.</param>
        /// <param name="contactDefinitionNumber">The contact definition number.</param>
        /// <param name="contactId">The contact ID.</param>
        /// <returns>A value indicating whether the entry is an unsuccessful sub ticket.</returns>
        private static bool PrepareAndWriteProductionDataLine(StreamWriter writer, TicketHandlingResult ticketHandlingResult, TicketProductionResultEntry ticketProductionResultEntry, TicketHandlingOrderEntry ticketOrderEntry, string productNumber, string name, string userId, string contactDefinitionNumber, string contactId)
        {
            // The return value is true only for an unsuccessful sub entry; such an entry writes no
            // line, and the caller uses the flag to stop consuming sub entries.
            bool isSubTicket = false;
            // Failed entries keep Price.Zero, which empties the currency and amount columns and
            // suppresses the tax rate.
            Price price = Price.Zero;
            if ((ticketProductionResultEntry != null) &&
                (ticketProductionResultEntry.Successful))
            {
                price = ticketProductionResultEntry.UnitPrice;
            }
            string depositPriceInfo = string.Empty;
            if (ticketProductionResultEntry.Deposit)
                depositPriceInfo = @"#";

            StringBuilder identificationPermissionInfoBuilder = new StringBuilder();
            if ((ticketProductionResultEntry != null) &&
                (ticketProductionResultEntry.Successful))
            {
                if (ticketProductionResultEntry.Identification != null)
                {
                    // A successful entry with an identification yields "= <identification text>, *
                    // <permission serial number>"; only data carrier and barcode identifications
                    // are accepted.
                    identificationPermissionInfoBuilder.Append(@"= ");
                    Identification identification = ticketProductionResultEntry.Identification;
                    DataCarrierDescriptor dataCarrierDescriptor = identification as DataCarrierDescriptor;
                    if (dataCarrierDescriptor != null)
                    {
                        identificationPermissionInfoBuilder.Append(dataCarrierDescriptor.ToString());
                    }
                    else
                    {
                        BarcodeTicketIdentification barcodeTicket = identification as BarcodeTicketIdentification;
                        if (barcodeTicket != null)
                        {
                            identificationPermissionInfoBuilder.Append(barcodeTicket.ToString());
                        }
                        else
                            throw new NotSupportedException(@"Unknown identification type found: " + identification.ToString());
                    }
                    identificationPermissionInfoBuilder.Append(@", * ");
                    identificationPermissionInfoBuilder.Append(ticketProductionResultEntry.PermissionSerialNumber);
                }
                else
                {
                    // Without an identification the column still has the same shape, e.g. "= , *
                    // <serial>", so readers can rely on the separators.
                    identificationPermissionInfoBuilder.Append(@"= ");
                    identificationPermissionInfoBuilder.Append(@"");
                    identificationPermissionInfoBuilder.Append(@", * ");
                    identificationPermissionInfoBuilder.Append(ticketProductionResultEntry.PermissionSerialNumber);
                }
            }
            // Failed entries report OperationTerminatedByUser as its numeric value, because format
            // "d" prints the number. Successful entries echo the ticket handling type stored on
            // the order entry.
            string status = null;
            if (ticketProductionResultEntry == null)
            {
                status = Enum.Format(typeof(TextInterfaceReturnCode), TextInterfaceReturnCode.OperationTerminatedByUser, @"d");
            }
            else if (ticketProductionResultEntry.Successful == false)
            {
                status = Enum.Format(typeof(TextInterfaceReturnCode), TextInterfaceReturnCode.OperationTerminatedByUser, @"d");
                isSubTicket = ticketProductionResultEntry.SubEntry;
            }
            else
            {
                status = ticketOrderEntry.GetProperty(_propertyTicketHandlingType);
            }

            if (!isSubTicket)
            {
                // A successful entry always has text by now, so the deposit marker "#" appears
                // only on lines of entries that did not succeed.
                if ((identificationPermissionInfoBuilder.Length == 0) && (depositPriceInfo.Length > 0))
                {
                    identificationPermissionInfoBuilder.Append(depositPriceInfo);
                }
                // For example, a tax rate of 7.7 turns "= X, * S" into "= X, * S, @ 7.70".
                if (price != Price.Zero)
                {
                    if (identificationPermissionInfoBuilder.Length != 0)
                        identificationPermissionInfoBuilder.Append(", ");
                    identificationPermissionInfoBuilder.Append(@"@ ");
                    identificationPermissionInfoBuilder.Append(ticketProductionResultEntry.TaxRate.ToString(@"F2"));
                }

                // Writes TicketItemCount identical lines, but only the first one when the entry is
                // itself a ticket; a count of zero writes nothing.
                for (int i = 0; i < ticketProductionResultEntry.TicketItemCount; i++)
                {
                    WriteOutputDataLine(writer, ticketOrderEntry.GetProperty(_propertyTransactionType), ticketOrderEntry.TransactionNumber, productNumber,
                                        name, price, identificationPermissionInfoBuilder.ToString(), status, userId, contactDefinitionNumber, contactId);
                    if (ticketProductionResultEntry.Ticket)
                        break;
                }
            }
            return isSubTicket;
        }

        /// <summary>
        /// Prepares the output data line for the specified product and writes it.
        /// </summary>
        /// <param name="writer">The output stream writer.</param>
        /// <param name="ticketHandlingResult">The ticket cancelation result.</param>
        /// <param name="ticketCancelationResultEntry">The ticket cancelation result entry.</param>
        /// <param name="ticketOrderEntry">The ticket cancelation order entry.</param>
        /// <param name="productNumber">The number of the product.</param>
        /// <param name="name">The name of the product.</param>
        /// <param name="userId">The user ID.</param>
        private static void PrepareAndWriteCancelationDataLine(StreamWriter writer, TicketHandlingResult ticketHandlingResult, TicketCancelationResultEntry ticketCancelationResultEntry, TicketHandlingOrderEntry ticketOrderEntry, string productNumber, string name, string userId)
        {
            // MoneyBack is negated, so a successful cancelation shows a negative amount.
            Price price = Price.Zero;
            if ((ticketCancelationResultEntry != null) &&
                (ticketCancelationResultEntry.Successful))
            {
                price = ticketCancelationResultEntry.MoneyBack * Decimal.MinusOne;
            }

            // A null or failed result gives OperationTerminatedByUser. A successful result inside
            // an overall unsuccessful cancelation gives TicketsNotUsable. Otherwise the order's
            // handling type is echoed.
            string status = null;
            if (ticketCancelationResultEntry == null)
            {
                status = Enum.Format(typeof(TextInterfaceReturnCode), TextInterfaceReturnCode.OperationTerminatedByUser, @"d");
            }
            else if (ticketCancelationResultEntry.Successful == false)
            {
                status = Enum.Format(typeof(TextInterfaceReturnCode), TextInterfaceReturnCode.OperationTerminatedByUser, @"d");
            }
            else if (ticketCancelationResultEntry != null && ticketHandlingResult.Successful == false)
            {
                status = Enum.Format(typeof(TextInterfaceReturnCode), TextInterfaceReturnCode.TicketsNotUsable, @"d");
            }
            else
            {
                status = ticketOrderEntry.GetProperty(_propertyTicketHandlingType);
            }

            // Cancelation lines have an empty identification column and never carry contact
            // columns.
            WriteOutputDataLine(writer, ticketOrderEntry.GetProperty(_propertyTransactionType), ticketOrderEntry.TransactionNumber, productNumber, name, price, string.Empty, status, userId, null, null);
        }

        /// <summary>
        /// Writes and output data line to the specified output stream.
        /// </summary>
        /// <param name="writer">The stream to write the output data to.</param>
        /// <param name="transactionType">The transaction type.</param>
        /// <param name="transactionNumber">The transaction number.</param>
        /// <param name="productNumberStr">The product number.</param>
        /// <param name="name">The product name.</param>
        /// <param name="price">The ticket price.</param>
        /// <param name="identificationPermissionInfo">The identification and permission information.</param>
        /// <param name="statusStr">The processing status.</param>
        /// <param name="userId">The user ID.</param>
        /// <param name="contactDefinitionNumber">The contact definition number.</param>
        /// <param name="contactId">The contact ID.</param>
        private static void WriteOutputDataLine(StreamWriter writer, string transactionType, string transactionNumber, string productNumberStr, string name, Price price,
                                                string identificationPermissionInfo, string statusStr, string userId, string contactDefinitionNumber, string contactId)
        {
            // Line layout: transaction type, transaction number, product number, name, currency,
            // amount, identification/permission info, the constant 2, status, and then up to three
            // optional columns, all separated by tabs.
            if (writer == null)
                throw new ArgumentNullException("writer");

            StringBuilder outputLineBuilder = new StringBuilder();
            outputLineBuilder.Append(transactionType);
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(transactionNumber);
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(productNumberStr);
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(name);
            outputLineBuilder.Append(_tokenDelimiter);
            // Price.Zero leaves the currency and amount columns empty, but their tabs are still
            // written so later columns keep their positions.
            if (price != Price.Zero)
            {
                outputLineBuilder.Append(price.GrossPrice.Currency.ISOTextCode);
            }
            outputLineBuilder.Append(_tokenDelimiter);
            if (price != Price.Zero)
            {
                // F2 prints two decimals using the current culture's decimal separator.
                outputLineBuilder.Append(price.GrossPrice.Amount.ToString(@"F2"));
            }
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(identificationPermissionInfo);
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(@"2");
            outputLineBuilder.Append(_tokenDelimiter);
            outputLineBuilder.Append(statusStr);
            // Optional columns are written only up to the last non-null one. An earlier null
            // column still gets its tab, so a contact ID always lands in the third optional
            // column.
            if ((userId != null) || (contactDefinitionNumber != null) || (contactId != null))
            {
                outputLineBuilder.Append(_tokenDelimiter);
                if (userId != null)
                    outputLineBuilder.Append(userId);
            }
            if ((contactDefinitionNumber != null) || (contactId != null))
            {
                outputLineBuilder.Append(_tokenDelimiter);
                if (contactDefinitionNumber != null)
                    outputLineBuilder.Append(contactDefinitionNumber);
            }
            if (contactId != null)
            {
                outputLineBuilder.Append(_tokenDelimiter);
                outputLineBuilder.Append(contactId);
            }
            writer.WriteLine(outputLineBuilder.ToString());
            Trace.Write(outputLineBuilder.ToString(), TraceLevel.Verbose, "CashDesk");
        }

        /// <summary>
        /// Gets all matching results for specified order entry.
        /// </summary>
        /// <param name="orderEntry">The order entry.</param>
        /// <param name="resultEntries">The result entries.</param>
        /// <returns>List of matching result entries.</returns>
        private static List<TicketHandlingResultEntry> GetMatchingCancelationResults(TicketHandlingOrderEntry orderEntry, IEnumerable<TicketHandlingResultEntry> resultEntries)
        {
            // Contractor and product names match case-insensitively. The category must match
            // exactly only when the order entry has one; an entry without a category matches
            // results of every category.
            if (orderEntry == null)
                throw new ArgumentNullException("orderEntry");

            List<TicketHandlingResultEntry> returnList = new List<TicketHandlingResultEntry>();
            foreach (TicketHandlingResultEntry resultEntry in resultEntries)
            {
                if (orderEntry.ContractorName.Equals(resultEntry.ContractorName, StringComparison.OrdinalIgnoreCase) &&
                    orderEntry.ProductName.Equals(resultEntry.ProductName, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(orderEntry.ConsumerCategory) ||
                        (!string.IsNullOrEmpty(orderEntry.ConsumerCategory) && orderEntry.ConsumerCategory.Equals(resultEntry.ConsumerCategory)))
                    {
                        returnList.Add(resultEntry);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Used for result entry sorting in CreateProcessingOutput to allow best matching in cancelation transactions.
        /// </summary>
        /// <param name="entry1">First order entry of compare.</param>
        /// <param name="entry2">Second order entry of compare.</param>
        /// <returns>Returns result of entry compare.</returns>
        private static int SortOrderEntry(TicketHandlingOrderEntry entry1, TicketHandlingOrderEntry entry2)
        {
            // Orders by contractor, then product, then category. The comparisons are
            // culture-sensitive, and categories are compared only when both entries have one.
            // List.Sort is not stable, so entries that compare equal may change order.
            int compareResult = entry1.ContractorName.CompareTo(entry2.ContractorName);
            if (compareResult != 0)
                return compareResult;
            compareResult = entry1.ProductName.CompareTo(entry2.ProductName);
            if (compareResult != 0)
                return compareResult;
            if (!string.IsNullOrEmpty(entry1.ConsumerCategory) && !string.IsNullOrEmpty(entry2.ConsumerCategory))
                return entry1.ConsumerCategory.CompareTo(entry2.ConsumerCategory);
            return 0;
        }

        /// <summary>
        /// Processes the ticket requests from current shopping basket.
        /// </summary>
        /// <param name="timestamp">The ticket processing timestamp.</param>
        /// <param name="processingBreak">The processing break in seconds.</param>
        /// <param name="remoteCashDeskLogic">A reference to the remote cash desk including the entire business logic.</param>
        /// <returns>A ticket order and result.</returns>
        private static TicketHandlingOrderAndResult ProcessShoppingBasketTransaction(DateTime timestamp, int? processingBreak, ITicketing remoteCashDeskLogic)
        {
            // The basket is produced entirely on the cash desk; no order file or catalog lookup is
            // involved before the call.
            if (remoteCashDeskLogic == null)
                throw new ArgumentNullException("remoteCashDeskLogic");

            TicketHandlingSettings ticketHandlingSettings = new TicketHandlingSettings(processingBreak);

            // processingBreak is passed through in milliseconds, or as null.
            TicketHandlingOrderAndResult productionResult = remoteCashDeskLogic.ProduceShoppingBasket(ticketHandlingSettings, timestamp);

            if (productionResult.Successful == false)
            {
                Trace.Write(@"TextInterface.ProduceShoppingBasket - Shopping basket production terminated with errors.", TraceLevel.Verbose, "CashDesk");
            }
            return productionResult;
        }

        /// <summary>
        /// Performs all input file handling after processing.
        /// </summary>
        /// <param name="inputFileName">The input file name.</param>
        /// <param name="renamedInputFileName">The renamed input file name.</param>
        /// <param name="deleteInputFile">A value indicating whether to delete the input file.</param>
        private static void PerformInputFileHandling(string inputFileName, string renamedInputFileName, bool deleteInputFile)
        {
            // Throws if the input file has disappeared. The caller then reports
            // InputFileHandlingError, unless an earlier error is already set.
            if (string.IsNullOrEmpty(inputFileName))
                throw new ArgumentNullException("inputFileName");

            if (!File.Exists(inputFileName))
                throw new FileNotFoundException(@"Input file could not be found.", inputFileName);

            // A rename target takes precedence over -id; when both are given, the input file is
            // moved or appended, never deleted directly.
            if (!string.IsNullOrEmpty(renamedInputFileName))
            {
                if (File.Exists(renamedInputFileName))
                {
                    // When the target already exists, the input is appended to it and then
                    // deleted, so repeated runs collect their input files in one file.
                    using (StreamWriter writer = File.AppendText(renamedInputFileName))
                    {
                        using (StreamReader reader = File.OpenText(inputFileName))
                        {
                            string inputLine = null;
                            // Copying stops at the first empty line, the same rule the order
                            // parser uses.
                            while (!string.IsNullOrEmpty(inputLine = reader.ReadLine()))
                            {
                                writer.WriteLine(inputLine);
                            }
                        }
                    }
                    File.Delete(inputFileName);
                }
                else
                    File.Move(inputFileName, renamedInputFileName);
            }
            else if (deleteInputFile)
            {
                File.Delete(inputFileName);
            }
        }

        /// <summary>
        /// The foreach casts each entry, so this works only for orders that contain production
        /// entries; null means no entry has the given Id.
        /// </summary>
        private static TicketProductionOrderEntry GetTicketProductionOrderEntry(Guid id, TicketHandlingOrder handlingOrder)
        {
            if (handlingOrder == null)
                throw new ArgumentNullException("handlingOrder");

            foreach (TicketProductionOrderEntry orderEntry in handlingOrder.OrderEntries)
            {
                if (orderEntry.Id.Equals(id))
                {
                    return orderEntry;
                }
            }
            return null;
        }

        /// <summary>
        /// Definition numbers are compared case-insensitively, and the first match wins.
        /// </summary>
        private static ContactDefinition GetContactDefinition(string contactDefinitionNumber, List<ContactDefinition> contactDefinitions)
        {
            if (string.IsNullOrEmpty(contactDefinitionNumber))
                throw new ArgumentNullException("contactDefinitionNumber");

            if (contactDefinitions == null)
                throw new ArgumentNullException("contactDefinitions");

            foreach (ContactDefinition definition in contactDefinitions)
            {
                if (contactDefinitionNumber.Equals(definition.DefinitionNumber, StringComparison.OrdinalIgnoreCase))
                    return definition;
            }
            return null;
        }

        /// <summary>
        /// Finds the contact whose SequenceNumber was assigned from its position in token 10 during
        /// parsing; null when none has that position.
        /// </summary>
        private static ContactDefinition GetContactDefinition(TicketProductionOrderEntry ticketProductionEntry, int idx)
        {
            foreach (ContactDefinition contactDefinition in ticketProductionEntry.ContactDefinitions)
            {
                if (contactDefinition.SequenceNumber.Equals(idx))
                {
                    return contactDefinition;
                }
            }
            return null;
        }

        /// <summary>
        /// A unit or sub ticket has a contact when a GUID was given at that position in token 11,
        /// or when a contact definition holds that sequence number.
        /// </summary>
        private static bool HandleContactEntry(TicketProductionOrderEntry ticketProductionEntry, int idx)
        {
            if (ticketProductionEntry == null)
                return false;

            if (ticketProductionEntry.ContactIds.Count > idx)
            {
                if (ticketProductionEntry.ContactIds[idx].HasValue)
                    return true;
            }
            return (GetContactDefinition(ticketProductionEntry, idx) != null);
        }

        private static System.Drawing.Image SizeImage(System.Drawing.Image imgPhoto)
        {
            // Scales down to fit 600x800 while keeping the aspect ratio; smaller images are
            // returned unchanged.
            if (imgPhoto.Width > 600 || imgPhoto.Height > 800)
            {
                System.Drawing.Size size = new System.Drawing.Size(600, 800);

                float scaleWidth = ((float)imgPhoto.Width) / ((float)600);
                float scaleHeight = ((float)imgPhoto.Height) / ((float)800);

                // The larger ratio wins. Example: 1200x1200 gives ratios 2 and 1.5, so both sides
                // are divided by 2, giving 600x600.
                if (scaleWidth > scaleHeight) size = System.Drawing.Size.Truncate(new System.Drawing.SizeF(imgPhoto.Width / scaleWidth, imgPhoto.Height / scaleWidth));
                else size = System.Drawing.Size.Truncate(new System.Drawing.SizeF(imgPhoto.Width / scaleHeight, imgPhoto.Height / scaleHeight));

                // The original image is disposed once the thumbnail exists, so after scaling only
                // the returned image may be used.
                System.Drawing.Image returnImage = imgPhoto.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero);
                imgPhoto.Dispose();
                
                return returnImage;
            }
            else
            {
                return imgPhoto;
            }
        }

        /// <summary>
        /// Creates the product list from all available price lists.
        /// </summary>
        /// <param name="cashDeskTag">The tag of the cash desk.</param>
        /// <param name="priceLists">The list of price lists.</param>
        /// <param name="writeFile">A value indicating whether to write the product list to a file.</param>
        /// <param name="fileName">The output file name.</param>
        /// <returns>The created product list.</returns>
        private static Dictionary<uint, ProductDefinition> CreateProductList(ApplicationTag cashDeskTag, IList<PriceList> priceLists, bool writeFile, string fileName)
        {
            // Builds the dictionary for all price lists in the order given. The readable list is
            // written only when writeFile is true, but the binary cache is always rewritten, so
            // the next run in order mode can import it.
            if (priceLists == null)
                throw new ArgumentNullException("priceLists");

            if (writeFile == true && string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");

            Trace.Write(@"TextInterface.CreatePriceList() entered", TraceLevel.Verbose, "CashDesk");
            Dictionary<uint, ProductDefinition> productList = new Dictionary<uint, ProductDefinition>();
            StreamWriter writer = null;

            try
            {
                if (writeFile)
                {
                    // Create new file & delete any existing file with same name.
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    // The product list file starts with a "Date;<date> <time>" line, using the
                    // first price list's timestamp, or the current time when there are no lists.
                    writer = File.CreateText(fileName);

                    // Create header line.
                    DateTime dateTime = DateTime.Now;
                    if (priceLists.Count > 0)
                        dateTime = priceLists[0].Timestamp;
                    StringBuilder priceListBuilder = new StringBuilder(@"Date");
                    priceListBuilder.Append(_catalogTokenSeperator);
                    priceListBuilder.Append(dateTime.ToShortDateString());
                    priceListBuilder.Append(@" ");
                    priceListBuilder.Append(dateTime.ToLongTimeString());
                    writer.WriteLine(priceListBuilder.ToString());
                }

                // Each price list gets its own range of product numbers. The first starts at
                // 10000000 and the second at 20000000, and within a list the numbers count up by
                // one per product and category.
                uint productNumberStep = 10000000;
                uint productStartNumber = 10000000 - productNumberStep;

                foreach (PriceList priceList in priceLists)
                {
                    Trace.Write(string.Format("ContractorName='{0}'", priceList.ContractorName), TraceLevel.Verbose, "CashDesk");

                    // Write pool id.
                    if (writeFile)
                    {
                        StringBuilder priceListBuilder = new StringBuilder(@"Pool");
                        priceListBuilder.Append(_catalogTokenSeperator);
                        priceListBuilder.Append(priceList.ContractorName);
                        writer.WriteLine(priceListBuilder.ToString());
                    }

                    // Set new number range for product line numbers.
                    productStartNumber += productNumberStep;

                    // Process each product and re-write the data lines.
                    foreach (ProductDefinition productDefinition in CreateCatalogData(priceList, productStartNumber))
                    {
                        // Should two products share a number, the first one stays in the
                        // dictionary, but both still appear in the written list.
                        if (!productList.ContainsKey(productDefinition.ProductNumber))
                        {
                            productList.Add(productDefinition.ProductNumber, productDefinition);
                        }

                        string formattedProductLine = CreateProductLine(productDefinition);
                        Trace.Write(formattedProductLine, TraceLevel.Verbose, "CashDesk");
                        if (writeFile)
                        {
                            writer.WriteLine(formattedProductLine);
                        }
                    }
                }

                // Write product catalog to disk.
                ApplicationData applicationData = new ApplicationData(cashDeskTag, productList);
                // The old cache is deleted first because ExportApplicationData opens the file
                // without truncating it.
                string fileNameBin = CreateApplicationDataPath();
                if (File.Exists(fileNameBin))
                    File.Delete(fileNameBin);
                ExportApplicationData(applicationData, fileNameBin);
            }
            finally
            {
                // The list file is closed in finally so that it is released even when building or
                // exporting fails.
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }

            return productList;
        }

        /// <summary>
        /// Creates the list of product definitions from the data in the specified price list.
        /// </summary>
        /// <param name="priceList">The price list.</param>
        /// <param name="productNumber">The start product number.</param>
        /// <returns>The list of product definitions.</returns>
        private static ICollection<ProductDefinition> CreateCatalogData(PriceList priceList, uint productNumber)
        {
            // productNumber is passed by reference into CreateProductData, so numbering continues
            // across the entries of one list. Example: starting at 20000000, an entry with two
            // categories gets 20000000 and 20000001, and the next entry starts at 20000002.
            if (priceList == null)
                throw new ArgumentNullException("priceList");

            ICollection<ProductDefinition> returnProductDefinitions = new System.Collections.ObjectModel.Collection<ProductDefinition>();
            foreach (PriceListEntry priceEntry in priceList.Products)
            {
                ICollection<ProductDefinition> products = CreateProductData(priceList.ContractorName, priceEntry, ref productNumber);
                foreach (ProductDefinition product in products)
                {
                    returnProductDefinitions.Add(product);
                }
            }
            return returnProductDefinitions;
        }

        /// <summary>
        /// Creates the product definitions from the price entry.
        /// </summary>
        /// <param name="contractorName">The contractor name.</param>
        /// <param name="priceEntry">The price entry.</param>
        /// <param name="productNumber">The start product number.</param>
        /// <returns>The list of product definitions.</returns>
        private static ICollection<ProductDefinition> CreateProductData(string contractorName, PriceListEntry priceEntry, ref uint productNumber)
        {
            // One definition is created per category detail; an entry without details adds no
            // products and uses no numbers.
            if (string.IsNullOrEmpty(contractorName))
                throw new ArgumentNullException("contractorName");

            if (priceEntry == null)
                throw new ArgumentNullException("priceEntry");

            ICollection<ProductDefinition> returnProductDefinitions = new System.Collections.ObjectModel.Collection<ProductDefinition>();
            foreach (PriceListEntryDetails priceEntryDetails in priceEntry.Details)
            {
                // Each definition gets the current number before it is advanced, so the caller's
                // counter ends one past the last number used.
                ProductDefinition productData = new ProductDefinition(contractorName, priceEntry.ProductName, priceEntryDetails.ConsumerCategory, priceEntry.IsPackage, true, productNumber);
                productData.UnitPrice = priceEntryDetails.UnitPrice;
                returnProductDefinitions.Add(productData);
                ++productNumber;
            }
            return returnProductDefinitions;
        }

        /// <summary>
        /// Creates a product line for the catalog to provide the product in a readable format.
        /// </summary>
        /// <param name="productDefinition">The product.</param>
        /// <returns>The catalog product line.</returns>
        private static string CreateProductLine(ProductDefinition productDefinition)
        {
            // The line layout is "Ticket;<number>;<name>[,<category>];<currency>;<amount>".
            if (productDefinition == null)
                throw new ArgumentNullException("productDefinition");

            StringBuilder productLineBuilder = new StringBuilder();
            string typeName = @"Ticket";
            productLineBuilder.Append(typeName);
            productLineBuilder.Append(@";");
            productLineBuilder.Append(productDefinition.ProductNumber.ToString());
            productLineBuilder.Append(@";");
            productLineBuilder.Append(productDefinition.ProductName);
            if (!string.IsNullOrEmpty(productDefinition.ConsumerCategory))
            {
                productLineBuilder.Append(@",");
                productLineBuilder.Append(productDefinition.ConsumerCategory);
            }
            productLineBuilder.Append(@";");
            // Failures while reading the price are swallowed, so a product without a usable price
            // yields a line that ends after the name column, or after the currency.
            try
            {
                productLineBuilder.Append(productDefinition.UnitPrice.GrossPrice.Currency.ISOTextCode);
                productLineBuilder.Append(@";");
                productLineBuilder.Append(productDefinition.UnitPrice.GrossPrice.AmountString);
            }
            catch
            {
            }
            return productLineBuilder.ToString();
        }

        private static string CreateApplicationDataPath()
        {
            // The cache always lives in the directory from TicketingMain.CreateApplicationDataDir,
            // under the fixed file name.
            string applicationDataDir = TicketingMain.CreateApplicationDataDir();
            return Path.Combine(applicationDataDir, _productDictionaryName);
        }

        private static ApplicationData ImportApplicationData(string fileName)
        {
            // Returns null when no cache file exists. A file holding anything other than
            // ApplicationData makes the cast throw, which the order-mode caller only traces.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");

            ApplicationData applicationData = null;
            if (File.Exists(fileName))
            {
                using (Stream xmlFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The stream is opened read-only with shared read access, so other readers of
                    // the cache are not blocked during import.
                    applicationData = (ApplicationData)Binary.Read(xmlFileStream);
                    xmlFileStream.Close();
                }
            }
            return applicationData;
        }

        private static void ExportApplicationData(ApplicationData applicationData, string fileName)
        {
            // The file is created through FileHelper before writing; FileMode.OpenOrCreate then
            // reuses it without truncating, which is why callers remove old files first.
            FileHelper.CreateFileWithFullControlForEverybody(fileName);
            using (Stream xmlFileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            {
                Binary.Write(xmlFileStream, applicationData);
                xmlFileStream.Close();
            }
        }

        /// <summary>
        /// Creates an information text for the parameters of the command line program.
        /// </summary>
        /// <returns>The help text for the command line program.</returns>
        private static string CommandLineHelp()
        {
            // Lists the switches for the error messages; it starts with a line break so the help
            // text is set apart from the message above it.
            StringBuilder returnBuilder = new StringBuilder(Environment.NewLine);
            returnBuilder.Append(@"Command line parameters for 'Text Interface':");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-i <input file> ... input file name");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-id <input file> ... input file name that will be deleted after processing!");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-o <output file> ... output file name");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-r <renamed input file> ... new name for input file after processing");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-pl <product list file> ... creates product list file for specified file name");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-st <device timeout in seconds> ... time that will be waited for device is ready");
            returnBuilder.Append(Environment.NewLine);
            returnBuilder.Append(@"-de ... activates displaying of errors at program end");
            return returnBuilder.ToString();
        }

        #endregion
    }
}
