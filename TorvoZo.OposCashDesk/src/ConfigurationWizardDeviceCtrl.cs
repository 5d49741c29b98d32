/*
 * A wizard page for choosing a device type and its communication port, writing each choice
 * straight into the shared client settings as the combo boxes change. Device types come from
 * numbered configuration keys and are split into ordinary devices and simulator types. The type
 * drop-down rebuilds its items each time it opens, and shows simulators only when one is already
 * selected or Shift was pressed. Changing the type refills the port list from per-type keys and
 * swaps the device picture.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Oss.Common;

#endregion

namespace TorvoZo.OposCashDesk
{
    public partial class ConfigurationWizardDeviceCtrl : ConfigurationWizardCtrl
    {
        #region Class attributes
        /// <summary>
        /// Ordinary device types, filled and sorted once by DetectPrinterTypes and used to rebuild
        /// the type drop-down each time it opens.
        /// </summary>
        private List<string> _availablePrinters = new List<string>();
        /// <summary>
        /// Simulator types as judged by IsCoderSimulator, listed only under the conditions checked
        /// in cmbPrinterType_DropDown.
        /// </summary>
        private List<string> _availableSimulators = new List<string>();
        /// <summary>
        /// Set by a Shift key press in the type box and cleared when its drop-down closes.
        /// </summary>
        private bool _isShiftKeyDown = false;
        #endregion

        #region API

        public ConfigurationWizardDeviceCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control with the given client settings.
        /// </summary>
        /// <param name="clientSettings">Contains configuration content for the callers front end.</param>
        public override void Init(OposClientSettings clientSettings)
        {
            // base init
            base.Init(clientSettings);

            // The saved port is read first because selecting the saved type inside
            // DetectPrinterTypes fires the type handler, which refills the ports, selects the
            // first one and so overwrites DeviceCommunicationPort; the saved port is then
            // reselected below.
            string savedPort = _clientSettings.DeviceCommunicationPort;
            DetectPrinterTypes();

            // comm port
            cmbPrinterPort.SelectedItem = savedPort;
        }
        #endregion
        #region Class utils

        /// <summary>
        /// Reads PrinterModel0, PrinterModel1 and so on until a key returns "notAvailable"; if
        /// PrinterModel0 to PrinterModel2 exist, three types are read and the loop stops at
        /// PrinterModel3. Only the saved type goes into the combo here.
        /// </summary>
        private void DetectPrinterTypes()
        {
            string printerModel = "PrinterModel";
            string notAvailable = "notAvailable";
            for (int i = 0; !(AvailableConfigParams.Get(printerModel + i.ToString()).Equals(notAvailable)); i++)
            {
                string printerSet = AvailableConfigParams.Get(printerModel + i.ToString());
                if (IsCoderSimulator(printerSet))
                {
                    _availableSimulators.Add(printerSet);
                }
                else
                {
                    _availablePrinters.Add(printerSet);
                }
            }
            _availablePrinters.Sort();
            _availableSimulators.Sort();
            cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(_clientSettings.DeviceType));
            cmbPrinterType.SelectedItem = ConvertPrinterTypeToUI(_clientSettings.DeviceType);
            UpdateImage();
        }

        /// <summary>
        /// These three names count as simulators and are hidden from the type list by default.
        /// </summary>
        private bool IsCoderSimulator(string printerSet)
        {
            string coderSim = "CoderSimulator";
            string coderSimGui = "CoderSimulatorGui";
            string winPrinter = "WindowsPrinter";

            if (printerSet == coderSim || printerSet == coderSimGui || printerSet == winPrinter)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends ports read from the keys "&lt;type&gt;Port0", "&lt;type&gt;Port1" and so on
        /// until one returns "notAvailable". A type must be selected, and the caller clears the
        /// list first so ports do not pile up.
        /// </summary>
        private void MapPrinterPort()
        {
            int i = 0;
            string key = string.Empty;
            while (!AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "Port" + i.ToString()).Equals("notAvailable"))
            {
                key = AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "Port" + i.ToString());
                cmbPrinterPort.Items.Add(key);
                i++;
            }

        }

        #endregion

        #region Ctrl events

        /// <summary>
        /// The current selection is kept in configuration form, the list is rebuilt, and the
        /// selection is restored afterwards. Simulators are added when the current type is itself a
        /// simulator, so it stays in the list, or when Shift was pressed beforehand.
        /// </summary>
        private void cmbPrinterType_DropDown(object sender, EventArgs e)
        {
            string selectedItem = ConvertPrinterTypeFromUI((string)cmbPrinterType.SelectedItem);
            cmbPrinterType.Items.Clear();
            foreach (string printer in _availablePrinters)
            {
                cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(printer));
            }

            // show coder simulator for debugging
            if (IsCoderSimulator(selectedItem) || _isShiftKeyDown == true)
            {
                foreach (string printer in _availableSimulators)
                {
                    cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(printer));
                }
            }
            cmbPrinterType.SelectedItem = ConvertPrinterTypeToUI(selectedItem);
        }

        private void cmbPrinterType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
            {
                _isShiftKeyDown = true;
            }
        }

        private void cmbPrinterType_DropDownClosed(object sender, EventArgs e)
        {
            _isShiftKeyDown = false;
        }

        /// <summary>
        /// Selecting index 0 fires cmbPrinterPort_SelectedIndexChanged, which stores that port in
        /// the settings before the type is stored. A type without port keys leaves the port list
        /// empty and the stored port unchanged.
        /// </summary>
        private void cmbPrinterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbPrinterPort.Items.Clear();
            MapPrinterPort();
            if (cmbPrinterPort.Items.Count > 0)
            {
                cmbPrinterPort.SelectedIndex = 0;
            }
            _clientSettings.DeviceType = ConvertPrinterTypeFromUI(cmbPrinterType.Text);
            UpdateImage();
        }

        private void cmbPrinterPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            _clientSettings.DeviceCommunicationPort = cmbPrinterPort.Text;
        }

        /// <summary>
        /// Turns a display name back into the configuration name used for keys and settings.
        /// </summary>
        private static string ConvertPrinterTypeFromUI(string uiPrinterType)
        {
            return ConfiguratorCtrl.ConvertPrinterTypeFromUI(uiPrinterType);
        }

        /// <summary>
        /// Picks the picture from the configuration name of the selected type; any name not matched
        /// here shows the picture box's ErrorImage.
        /// </summary>
        private void UpdateImage()
        {
            string printerType = ConvertPrinterTypeFromUI(cmbPrinterType.Text);
            if (printerType == "COx70")
            {
                pictureBoxCoder.Image = Properties.Resources.Cox70TX_128x128;
            }
            else if (printerType == "Cox70TDM")
            {
                pictureBoxCoder.Image = Properties.Resources.Cox70TDM_128x128;
            }
            else if (printerType == "KeyDetectorDuo")
            {
                pictureBoxCoder.Image = Properties.Resources.KD_Duo_128x128;
            }
            else if (printerType == "KeyDetector.Gate")
            {
                pictureBoxCoder.Image = Properties.Resources.Keydetector_Gate_128x128;
            }
            else if (printerType == "MobileReader.Gate")
            {
                pictureBoxCoder.Image = Properties.Resources.MobileReaderGate_128x128;
            }
            else if (printerType == "CoderBasic")
            {
                pictureBoxCoder.Image = Properties.Resources.Coder_Unlimited_Basic_128x128;
            }
            else if (printerType == "CoderUnlimited")
            {
                pictureBoxCoder.Image = Properties.Resources.Coder_Unlimited_Desk_3S_128x128;
            }
            else if (printerType == "CoderLight")
            {
                pictureBoxCoder.Image = Properties.Resources.Coder_Light_Opos_128x128;
            }
            else if (printerType == "CoderSimulator")
            {
                pictureBoxCoder.Image = Properties.Resources.CoderSimulator_128x128;
            }
            else if (printerType == "CoderSimulatorGui")
            {
                pictureBoxCoder.Image = Properties.Resources.CoderSimulatorGui_128x128;
            }
            else if (printerType == "ManualSerialNumberInputDevice")
            {
                pictureBoxCoder.Image = Properties.Resources.ManualSerialnumberInput_128x128;
            }
            else if (printerType == "WindowsPrinter")
            {
                pictureBoxCoder.Image = Properties.Resources.WindowsPrinter_128x128;
            }
            else if (printerType == "None")
            {
                pictureBoxCoder.Image = Properties.Resources.NoPrinter_128x128;
            }
            else
            {
                pictureBoxCoder.Image = pictureBoxCoder.ErrorImage;
            }
        }

        #endregion

    }
}
