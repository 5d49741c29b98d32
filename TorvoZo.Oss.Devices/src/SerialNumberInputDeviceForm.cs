/*
 * Dialog that collects three digit-only inputs (chip id, serial number and check digit) and hands
 * them out through the ISerialNumberInputUIProvider getters. Key presses other than digits and
 * backspace are rejected with a beep, and focus moves to the next box once one reaches its
 * MaxLength. ShowErrorMessage turns a given error code into a message box, and ClearInputData
 * empties all three boxes.
 */
using System;
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices
{
    public partial class SerialNumberInputDeviceForm : Form, ISerialNumberInputUIProvider
    {
        private SerialNumberInputDevice _inputDevice;

        #region Constructor and Dispose

        public SerialNumberInputDeviceForm(SerialNumberInputDevice inputDevice)
        {
            // Checked before InitializeComponent, so no controls are created for a null device.
            if (inputDevice == null)
            {
                throw new ArgumentNullException("inputDevice");
            }

            InitializeComponent();
            _inputDevice = inputDevice;
        }

        #endregion

        #region FormEvents

        /// <summary>
        /// Runs on each show and hide, so the chip id box gets the focus every time the dialog
        /// opens.
        /// </summary>
        private void SerialNumberInputDeviceForm_VisibleChanged(object sender, EventArgs e)
        {
            textBoxChipId.Focus();
        }

        #endregion

        #region ISerialNumberInputUIProvider Members

        public string GetChipId()
        {
            return textBoxChipId.Text;
        }

        public string GetSerialNumber()
        {
            return textBoxSerialNumber.Text;
        }

        public string GetLuhn()
        {
            return textBoxLuhn.Text;
        }

        public void ShowErrorMessage(SerialNumberInputError errorCode)
        {
            // A code that matches no case leaves this empty, and an empty message box is still
            // shown.
            String errorMessage = string.Empty;
            switch (errorCode)
            {
                case SerialNumberInputError.InvalidSerialNumber:
                    errorMessage = "Serial number not valid. The length must be at least 7 digits!";
                    break;
                case SerialNumberInputError.SerialNumberRangeExceeded:
                    errorMessage = "Invalid serial number entered!";
                    break;
                case SerialNumberInputError.MissingData:
                    errorMessage = "Missing data. Chip ID, serial number and check digit must be entered!";
                    break;
                case SerialNumberInputError.WrongLuhn:
                    errorMessage = "Check digit didn't match with entered data! Please verify your input.";
                    break;
            }
            MessageBox.Show(errorMessage, "TORVOZO - Serial Number Input - Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        public void ClearInputData()
        {
            textBoxChipId.Text = String.Empty;
            textBoxSerialNumber.Text = String.Empty;
            textBoxLuhn.Text = String.Empty;
        }

        #endregion

        #region Events

        /// <summary>
        /// MaxLength comes from the form's resources; with a limit of 4, typing a fourth digit
        /// moves focus to the serial number box.
        /// </summary>
        private void textBoxChipId_TextChanged(object sender, EventArgs e)
        {
            // switch to serial number box, when chip id is completed
            if (textBoxChipId.Text.Length == textBoxChipId.MaxLength)
            {
                textBoxSerialNumber.Focus();
            }
        }

        private void textBoxSerialNumber_TextChanged(object sender, EventArgs e)
        {
            // switch to Luhn box, when serial number is completed
            if (textBoxSerialNumber.Text.Length == textBoxSerialNumber.MaxLength)
            {
                textBoxLuhn.Focus();
            }
        }

        private void textBoxChipId_KeyPress(object sender, KeyPressEventArgs args)
        {
            AllowOnlyNumericInput(args);
        }

        private void textBoxSerialNumber_KeyPress(object sender, KeyPressEventArgs args)
        {
            AllowOnlyNumericInput(args);
        }

        private void textBoxLuhn_KeyPress(object sender, KeyPressEventArgs args)
        {
            AllowOnlyNumericInput(args);
        }

        /// <summary>
        /// Only ASCII 0 to 9 and backspace pass; for example 'a' sets Handled, so the box never
        /// receives it, and a beep sounds.
        /// </summary>
        private void AllowOnlyNumericInput(KeyPressEventArgs args)
        {
            if ((args.KeyChar < '0' || args.KeyChar > '9') && args.KeyChar != '\b')
            {
                args.Handled = true;
                System.Media.SystemSounds.Beep.Play();
            }
        }


        #endregion
    }
}
