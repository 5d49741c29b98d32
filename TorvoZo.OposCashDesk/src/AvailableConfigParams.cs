/*
 * Builds a fixed table of configuration choices once, when the class is first used, and answers
 * string lookups against it through Get. Five private builders each return one kind of option:
 * device models, ports, burn and erase limits, ticket names and languages. CreateConfig copies
 * them into the static globalConfigArr. Serial port entries reflect the ports present at that
 * moment, so ports attached later are not listed until the process restarts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    internal class AvailableConfigParams
    {
        /// <summary>
        /// Model names under consecutive keys PrinterModel0 to PrinterModel12. Each name is also
        /// the key prefix in the port and burn tables, e.g. "KeyDetector.Gate" gives
        /// "KeyDetector.GatePort0" and "KeyDetector.GateBurnMin", so renaming a model means
        /// renaming its keys there too.
        /// </summary>
        private static Dictionary<string, string> GetPrinterModels()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>()
                {
                    {"PrinterModel0", "COx70"},
                    {"PrinterModel1", "KeyDetectorDuo"},
                    {"PrinterModel2", "CoderBasic"},
                    {"PrinterModel3", "CoderUnlimited"},
                    {"PrinterModel4", "CoderSimulator"},
                    {"PrinterModel5", "CoderSimulatorGui"},
                    {"PrinterModel6", "CoderLight"},
                    {"PrinterModel7", "ManualSerialNumberInputDevice"},
                    {"PrinterModel8", "Cox70TDM"},
                    {"PrinterModel9", "KeyDetector.Gate"},
                    {"PrinterModel10", "WindowsPrinter"},
                    {"PrinterModel11", "MobileReader.Gate"},
                    {"PrinterModel12", "None"}
                };
            return retVal;
        }

        /// <summary>
        /// Comparison for List.Sort that orders serial port names by number rather than as text.
        /// "COM2" and "COM10" are compared as 2 and 10, so COM2 comes first, whereas a plain string
        /// comparison would put COM10 first. The prefix is stripped only when the name starts with
        /// "COM".
        /// </summary>
        private static int ComPortSorter(string comPort1, string comPort2)
        {
            string retCom1 = comPort1;
            string retCom2 = comPort2;

            try
            {
                if (comPort1.IndexOf("COM") == 0)
                {
                    retCom1 = comPort1.Substring(3);
                }
                if (comPort2.IndexOf("COM") == 0)
                {
                    retCom2 = comPort2.Substring(3);
                }

                int number1 = 0;
                // If either remainder is not an integer, for instance a port not named COMn, both
                // original names are compared as whole strings with string.CompareTo.
                if (!Int32.TryParse(retCom1, out number1))
                {
                    return comPort1.CompareTo(comPort2);
                }
                int number2 = 0;
                if (!Int32.TryParse(retCom2, out number2))
                {
                    return comPort1.CompareTo(comPort2);
                }
                return (number1.CompareTo(number2));
            }
            catch
            {
                // Any exception, such as a null name reaching IndexOf, makes the pair compare as
                // equal instead of aborting the sort.
                return 0;
            }
        }

        /// <summary>
        /// Port choices per model, keyed by model name + "Port" + index. Parallel and USB models
        /// get fixed entries, and models without a port get a single "NONE" at index 0.
        /// </summary>
        private static Dictionary<string, string> GetPrinterPorts()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            retVal.Add("COx70Port0", "LPT1");
            retVal.Add("COx70Port1", "LPT2");
            retVal.Add("COx70Port2", "LPT3");
            retVal.Add("CoderBasicPort0", "USB");
            retVal.Add("CoderUnlimitedPort0", "USB");
            retVal.Add("CoderSimulatorPort0", "NONE");
            retVal.Add("CoderSimulatorGuiPort0", "NONE");
            retVal.Add("WindowsPrinterPort0", "NONE");

            // Serial port names are read once and sorted numerically, so index 0 is the
            // lowest-numbered COM port. With COM3 and COM1 present, each serial model gets Port0 =
            // COM1 and Port1 = COM3. With no serial ports, these models get no port keys at all.
            List<String> lActivePorts = new List<string>();
            lActivePorts.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            lActivePorts.Sort(ComPortSorter);

            // Each serial model restarts its index at 0, so every such model lists the same ports
            // under the same indexes.
            int counter = 0;
            foreach (String sPort in lActivePorts)
            {
                retVal.Add("CoderLightPort" + counter.ToString(), sPort);
                counter++;
            }

            counter = 0;
            foreach (String sPort in lActivePorts)
            {
                retVal.Add("Cox70TDMPort" + counter.ToString(), sPort);
                counter++;
            }

            counter = 0;
            foreach (String sPort in lActivePorts)
            {
                retVal.Add("KeyDetectorDuoPort" + counter.ToString(), sPort);
                counter++;
            }

            counter = 0;
            foreach (String sPort in lActivePorts)
            {
                retVal.Add("KeyDetector.GatePort" + counter.ToString(), sPort);
                counter++;
            }

            retVal.Add("ManualSerialNumberInputDevicePort0", "NONE");

            counter = 0;
            foreach (String sPort in lActivePorts)
            {
                retVal.Add("MobileReader.GatePort" + counter.ToString(), sPort);
                counter++;
            }

            retVal.Add("NonePort0", "NONE");

            return retVal;
        }

        /// <summary>
        /// Burn and erase limits per model as strings, keyed by model name + BurnMin, BurnMax,
        /// EraseMin or EraseMax. Models with a range use 50 to 150; the others hold "NONE", so a
        /// reader must check for that text before parsing a number.
        /// </summary>
        private static Dictionary<string, string> GetPrinterBurn()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>()
                {
                    {"Cox70TDMBurnMin", "50"},
                    {"Cox70TDMBurnMax", "150"},
                    {"Cox70TDMEraseMin", "50"},
                    {"Cox70TDMEraseMax", "150"},
                    {"COx70BurnMin", "50"},
                    {"COx70BurnMax", "150"},
                    {"COx70EraseMin", "50"},
                    {"COx70EraseMax", "150"},
                    {"KeyDetectorDuoBurnMin", "NONE"},
                    {"KeyDetectorDuoBurnMax", "NONE"},
                    {"KeyDetectorDuoEraseMin", "NONE"},
                    {"KeyDetectorDuoEraseMax", "NONE"},
                    {"CoderSimulatorBurnMin", "NONE"},
                    {"CoderSimulatorBurnMax", "NONE"},
                    {"CoderSimulatorEraseMin", "NONE"},
                    {"CoderSimulatorEraseMax", "NONE"},
                    {"CoderSimulatorGuiBurnMin", "NONE"},
                    {"CoderSimulatorGuiBurnMax", "NONE"},
                    {"CoderSimulatorGuiEraseMin", "NONE"},
                    {"CoderSimulatorGuiEraseMax", "NONE"},
                    {"CoderBasicBurnMin", "50"},
                    {"CoderBasicBurnMax", "150"},
                    {"CoderBasicEraseMin", "50"},
                    {"CoderBasicEraseMax", "150"},
                    {"CoderUnlimitedBurnMin", "50"},
                    {"CoderUnlimitedBurnMax", "150"},
                    {"CoderUnlimitedEraseMin", "50"},
                    {"CoderUnlimitedEraseMax", "150"},
                    {"CoderLightBurnMin", "50"},
                    {"CoderLightBurnMax", "150"},
                    {"CoderLightEraseMin", "50"},
                    {"CoderLightEraseMax", "150"},
                    {"ManualSerialNumberInputDeviceBurnMin", "NONE"},
                    {"ManualSerialNumberInputDeviceBurnMax", "NONE"},
                    {"ManualSerialNumberInputDeviceEraseMin", "NONE"},
                    {"ManualSerialNumberInputDeviceEraseMax", "NONE"},
                    {"KeyDetector.GateBurnMin", "NONE"},
                    {"KeyDetector.GateBurnMax", "NONE"},
                    {"KeyDetector.GateEraseMin", "NONE"},
                    {"KeyDetector.GateEraseMax", "NONE"},
                    {"WindowsPrinterBurnMin", "NONE"},
                    {"WindowsPrinterBurnMax", "NONE"},
                    {"WindowsPrinterEraseMin", "NONE"},
                    {"WindowsPrinterEraseMax", "NONE"},
                    {"MobileReader.GateBurnMin", "NONE"},
                    {"MobileReader.GateBurnMax", "NONE"},
                    {"MobileReader.GateEraseMin", "NONE"},
                    {"MobileReader.GateEraseMax", "NONE"}
                };

            return retVal;
        }

        /// <summary>
        /// Languages under Language0 to Language2; each value is a two-letter code and an
        /// upper-case name joined by a hyphen.
        /// </summary>
        private static Dictionary<string, string> GetAvailableLangs()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>()
                {
                    { "Language0", "en-ENGLISH" },
                    { "Language1", "de-GERMAN" },
                    { "Language2", "fr-FRENCH" }
                };

            return retVal;
        }

        /// <summary>
        /// Thirty-two entries, PrinterTicket0 to PrinterTicket31, each value equal to its key.
        /// </summary>
        private static Dictionary<string, string> GetPrinterTickets()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            for (int i = 0; i < 32; i++)
            {
                retVal.Add("PrinterTicket" + i.ToString(), "PrinterTicket" + i.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Merges the five tables into one dictionary. Dictionary.Add throws on a duplicate key,
        /// and this runs from the static field initializer, so a clash would surface as a
        /// TypeInitializationException on first use of the class. The builders' key sets must
        /// therefore stay disjoint, as their distinct prefixes now keep them.
        /// </summary>
        private static Dictionary<string, string> CreateConfig()
        {
            Dictionary<string, string> retArr = new Dictionary<string, string>();

            Dictionary<string, string> printerModels = GetPrinterModels();
            Dictionary<string, string> printerPorts = GetPrinterPorts();
            Dictionary<string, string> printerBurn = GetPrinterBurn();
            Dictionary<string, string> printerTickets = GetPrinterTickets();
            Dictionary<string, string> availableLangs = GetAvailableLangs();

            foreach (KeyValuePair<string, string> printerItem in printerModels)
            {
                retArr.Add(printerItem.Key, printerItem.Value);
            }

            foreach (KeyValuePair<string, string> printerItem in printerPorts)
            {
                retArr.Add(printerItem.Key, printerItem.Value);
            }

            foreach (KeyValuePair<string, string> printerItem in printerBurn)
            {
                retArr.Add(printerItem.Key, printerItem.Value);
            }

            foreach (KeyValuePair<string, string> printerItem in printerTickets)
            {
                retArr.Add(printerItem.Key, printerItem.Value);
            }

            foreach (KeyValuePair<string, string> availableLangItem in availableLangs)
            {
                retArr.Add(availableLangItem.Key, availableLangItem.Value);
            }

            return retArr;
        }

        /// <summary>
        /// TryGetValue sets retVal to null when the key is absent, replacing the initial empty
        /// string, so the null check turns every unknown key into "notAvailable". For example,
        /// Get("CoderLightPort0") on a machine without serial ports returns "notAvailable".
        /// </summary>
        public static string Get(string key)
        {
            string retVal = "";

            globalConfigArr.TryGetValue(key, out retVal);

            if (retVal == null)
            {
                retVal = "notAvailable";
            }

            return retVal;
        }

        /// <summary>
        /// Built once by the static initializer on first access to the class; Get only reads it.
        /// </summary>
        private static Dictionary<string, string> globalConfigArr = CreateConfig();
    }
}
