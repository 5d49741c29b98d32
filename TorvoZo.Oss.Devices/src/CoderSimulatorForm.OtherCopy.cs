/*
 * Drives the window of a simulated coder device. The device calls the public methods here, and
 * each one logs a line to the action list through ControlHelper.UIThread. The form paints the
 * device's single Bitmap2 imprint over a ticket-type background. User input goes the other way: it
 * raises ticket and power-state events on the device and writes serial-number and chip-id settings
 * into it. A carrier and its imprint move together as an XML-serialized DataCarrierWithImprint
 * through save, load, print and drag-and-drop. _handleCreated gates the control sync in
 * UpdateView, and _loaded holds back registry writes until the Load handler has restored the
 * window geometry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Properties;
using TorvoZo.Common.Trace;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace TorvoZo.Oss.Devices
{
    public partial class CoderSimulatorForm : Form
    {
        #region ComboBoxItem

        /// <summary>
        /// Wraps a TicketPosition so the position combo boxes can hold typed items. The ComboBox
        /// displays each item through ToString, and the Raise...Event methods cast SelectedItem
        /// back to this type to read Position.
        /// </summary>
        public class ComboBoxItem
        {
            public TicketPosition Position
            {
                get; set;
            }
            
            public ComboBoxItem(TicketPosition position)
            {
                Position = position;
            }
            
            public override string ToString()
            {
                return Position.ToString();
            }
        }

        #endregion        
        
        #region DataCarrierWithImprint Class

        /// <summary>
        /// Pairs a data carrier with its imprint. It is the unit that XmlSerializer writes and
        /// reads, and the typed object that drag-and-drop carries. The members are public fields
        /// because XmlSerializer handles only public members. Either field may be null, and every
        /// reader here checks both before use.
        /// </summary>
        public class DataCarrierWithImprint
        {
            public DataCarrier DataCarrier;
            public Photo Imprint;
        }

        #endregion        

        /// <summary>
        /// The one device this form shows and drives. The constructor rejects null and subscribes
        /// to its ModelChanged event.
        /// </summary>
        private CoderSimulatorDevice _coderSimulator;
        /// <summary>
        /// Guards PictureBoxTicket_Resize against re-entry, because setting the box's Width or
        /// Height inside that handler raises Resize again.
        /// </summary>
        private bool resizing;
        /// <summary>
        /// Set and cleared by the HandleCreated and HandleDestroyed handlers and read inside UI
        /// callbacks. volatile makes each read see the latest write.
        /// </summary>
        private volatile bool _handleCreated;
        /// <summary>
        /// Toggled from the AutoSave menu item. When set, PrintTicket opens the save dialog after
        /// logging.
        /// </summary>
        private bool _autoSave;
        /// <summary>
        /// Stays false until the Load handler has restored position and size. The LocationChanged
        /// and SizeChanged events raised by that restore therefore do not write back to the
        /// registry.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Path of the temporary XML file written at the start of each drag from the imprint box.
        /// </summary>
        private string _currentIdFileName;

        /// <summary>
        /// Throws ArgumentNullException for a null device before any control is built. Every
        /// position combo box gets a selection at index 0, which the Raise...Event methods rely on
        /// when they cast SelectedItem.
        /// </summary>
        public CoderSimulatorForm(CoderSimulatorDevice coderSimulator)
        {
            if (coderSimulator == null)
            {
                throw new ArgumentNullException("coderSimulator");
            }
            InitializeComponent();
            _coderSimulator = coderSimulator;
            // Any model change on the device re-syncs the controls through UpdateView.
            _coderSimulator.ModelChanged += CoderSimulator_ModelChanged;

            HandleCreated += new EventHandler(CoderSimulatorForm_HandleCreated);
            HandleDestroyed += new EventHandler(CoderSimulatorForm_HandleDestroyed);

            // The detected list holds only Manual. The inserted list offers four positions and the
            // removed list three, and each starts on its first entry.
            cmbTicketDectedPosition.Items.Add(new ComboBoxItem(TicketPosition.Manual));
            cmbTicketDectedPosition.SelectedIndex = 0;
            
            cmbTicketInsertedPosition.Items.Add(new ComboBoxItem(TicketPosition.Manual));
            cmbTicketInsertedPosition.Items.Add(new ComboBoxItem(TicketPosition.External));
            cmbTicketInsertedPosition.Items.Add(new ComboBoxItem(TicketPosition.Leporello1));
            cmbTicketInsertedPosition.Items.Add(new ComboBoxItem(TicketPosition.Leporello2));
            cmbTicketInsertedPosition.SelectedIndex = 0;

            cmbTicketRemovedPosition.Items.Add(new ComboBoxItem(TicketPosition.Front));
            cmbTicketRemovedPosition.Items.Add(new ComboBoxItem(TicketPosition.Leporello1));
            cmbTicketRemovedPosition.Items.Add(new ComboBoxItem(TicketPosition.Leporello2));
            cmbTicketRemovedPosition.SelectedIndex = 0;

            mniOptions.DropDownOpened += new EventHandler(mniOptions_DropDownOpened);
        }
        
        void mniOptions_DropDownOpened(object sender, EventArgs args)
        {
        }
        
        /// <summary>
        /// Routes Close through ControlHelper.UIThread, so the device can close the form from
        /// inside its own calls.
        /// </summary>
        public void CloseWindow()
        {
            ControlHelper.UIThread(this, () =>
            {
                Close();
            });
        }
        
        private void CoderSimulatorForm_HandleDestroyed(object sender, EventArgs e)
        {
            _handleCreated = false;
        }

        private void CoderSimulatorForm_HandleCreated(object sender, EventArgs e)
        {
            _handleCreated = true;
        }
        
        private void CoderSimulator_ModelChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Suppresses any key outside '0' to '9' except backspace (character code 8), and beeps.
        /// For example, 'a' sets Handled and beeps, while backspace reaches the text box unchanged.
        /// </summary>
        private void AllowOnlyNumericInput(KeyPressEventArgs args)
        {
            if ((args.KeyChar < '0') || (args.KeyChar > '9'))
            {
                if (args.KeyChar != 8)
                {
                    args.Handled = true;

                    System.Media.SystemSounds.Beep.Play();
                }
            }
        }

        /// <summary>
        /// Picks the keycard background for a DataCarrierDescriptor identification. Any other
        /// identification, including null, gets the barcode background.
        /// </summary>
        private void SetTicketBackground(Identification identification)
        {
            if (identification is DataCarrierDescriptor)
            {
                pbxTicketImprint.BackgroundImage = Resources.TicketTypeKeycard;
            }
            else
            {
                pbxTicketImprint.BackgroundImage = Resources.TicketTypeBarcode;
            }
        }

        private void SetTicketBackgroundImage(Image image)
        {
            pbxTicketImprint.BackgroundImage = image;
        }

        /// <summary>
        /// Compares by reference and reassigns the property grid's object only when it differs.
        /// Repeated UpdateView calls therefore leave an already shown device in place.
        /// </summary>
        private void SetCoder(CoderSimulatorDevice coderSimulatorDevice)
        {
            if (tbgCoderProperties.SelectedObject != coderSimulatorDevice)
            {
                tbgCoderProperties.SelectedObject = coderSimulatorDevice;
            }
        }

        /// <summary>
        /// Asks for a target file, adding .xml when the user types no extension, then writes the
        /// wrapper through SaveDataCarrierWithImprint. A cancelled dialog writes nothing. Any
        /// exception from the write ends in a message box instead of propagating.
        /// </summary>
        private void SaveDataCarrier()
        {
			// ReSharper disable UseObjectOrCollectionInitializer
            using (var dlg = new SaveFileDialog())
            // ReSharper restore UseObjectOrCollectionInitializer
            {
                dlg.AddExtension = true;
                dlg.DefaultExt = "xml";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        SaveDataCarrierWithImprint(dlg.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Could not save bitmap\n" + ex.Message, "DC Save Error");
                    }
                }
            }
        }
        
        /// <summary>
        /// Shows a message instead of a dialog when the device holds no imprint.
        /// </summary>
        private void SaveImprint()
        {
            if (_coderSimulator.Bitmap2 != null)
            {
                // ReSharper disable UseObjectOrCollectionInitializer
                using (var dlg = new SaveFileDialog())
                // ReSharper restore UseObjectOrCollectionInitializer
                {
                    dlg.AddExtension = true;
                    dlg.DefaultExt = "bmp";
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            // Bitmap2 is read again after the modal dialog closes, rather than
                            // relying on the check made before it opened.
                            if (_coderSimulator.Bitmap2 != null)
                            {
                                // .bmp is appended to whatever name was chosen, so ticket.xml
                                // becomes ticket.xml.bmp. That is the sibling name the fallback in
                                // LoadDataCarrier opens.
                                _coderSimulator.Bitmap2.Save(dlg.FileName + ".bmp", ImageFormat.Bmp);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, "Could not save bitmap\n" + ex.Message, "Imprint Save Error");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "No imprint found\n", "Save Imprint");
            }
        }

        /// <summary>
        /// Builds the wrapper from the device's recently written carrier and Bitmap2 wrapped in a
        /// Photo. Either field stays null when the device has none. The wrapper is serialized over
        /// any existing file. Writer and serializer exceptions reach the caller: SaveDataCarrier
        /// reports them, and the drag start in pbxTicketImprint_MouseDown lets them pass.
        /// </summary>
        private void SaveDataCarrierWithImprint(string fileName)
        {
            var dataCarrierWithImprint = new DataCarrierWithImprint();
            if (_coderSimulator.RecentlyWrittenDataCarrier != null)
            {
                dataCarrierWithImprint.DataCarrier = _coderSimulator.RecentlyWrittenDataCarrier;
            }
            if (_coderSimulator.Bitmap2 != null)
            {
                dataCarrierWithImprint.Imprint = new Photo(_coderSimulator.Bitmap2);
            }
            using (var outFile = new StreamWriter(fileName))
            {
                var xs = new XmlSerializer(typeof(DataCarrierWithImprint));
                xs.Serialize(outFile, dataCarrierWithImprint);
            }
        }

        /// <summary>
        /// Reader settings shared by both load paths. DTD processing is prohibited and no resolver
        /// is set, so a loaded file cannot pull in external entities or documents.
        /// </summary>
        private static XmlReaderSettings CreateSafeReaderSettings()
        {
            var settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }

        /// <summary>
        /// Tries the wrapper format first. It falls back to a bare DataCarrier document whose
        /// imprint sits in a sibling fileName + ".bmp" file. Any exception in the first attempt
        /// sends control to the fallback, which reopens the file; this includes failures when
        /// opening, when parsing, and in the device calls after a good parse. Only a failure in the
        /// fallback is reported to the user.
        /// </summary>
        private void LoadDataCarrier(string fileName)
        {
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Open))
                using (var reader = XmlReader.Create(fs, CreateSafeReaderSettings()))
                {
                    var xs = new XmlSerializer(typeof(DataCarrierWithImprint));
                    var dataCarrierWithImprint = (DataCarrierWithImprint)xs.Deserialize(reader);
                    // A carrier found in the wrapper becomes the device's recently written carrier
                    // and is marked to be read back. Its barcode read side is turned to the front,
                    // the menu check is set, and a TicketInserted event at Manual is raised on the
                    // device.
                    if (dataCarrierWithImprint.DataCarrier != null)
                    {
                        _coderSimulator.RecentlyWrittenDataCarrier = dataCarrierWithImprint.DataCarrier;
                        _coderSimulator.ReadRecentlyWrittenDataCarrier = true;
                        SetReadSideToFront(dataCarrierWithImprint.DataCarrier);
                        mniOptionsReadWrittenDataCarrier.Checked = true;
                        _coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(TicketPosition.Manual));
                    }
                    // The wrapper's imprint replaces Bitmap2. A wrapper without one clears
                    // Bitmap2, so no earlier imprint stays painted.
                    if (dataCarrierWithImprint.Imprint != null)
                    {
                        _coderSimulator.Bitmap2 = (Bitmap)dataCarrierWithImprint.Imprint.Image;
                    }
                    else
                    {
                        _coderSimulator.Bitmap2 = null;
                    }
                }
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch
            {
                try
                {
                    using (var fs = new FileStream(fileName, FileMode.Open))
                    using (var reader = XmlReader.Create(fs, CreateSafeReaderSettings()))
                    {
                        var xs = new XmlSerializer(typeof(DataCarrier));
                        var dataCarrier = (DataCarrier)xs.Deserialize(reader);
                        // The read side is fixed before the carrier is handed to the device.
                        SetReadSideToFront(dataCarrier);
                        _coderSimulator.RecentlyWrittenDataCarrier = dataCarrier;
                    }
                    // A missing or unreadable sibling bitmap is not an error here; it leaves
                    // Bitmap2 null. For example, loading a.xml looks for a.xml.bmp. Image.FromFile
                    // keeps that file open while the bitmap lives.
                    try
                    {
                        var bitmap = (Bitmap)Image.FromFile(fileName + ".bmp");
                        _coderSimulator.Bitmap2 = bitmap;
                    }
                    catch
                    {
                        _coderSimulator.Bitmap2 = null;
                    }
                    // These steps run only after the bare carrier has parsed. A failed fallback
                    // therefore leaves the read-back option and the menu check untouched.
                    _coderSimulator.ReadRecentlyWrittenDataCarrier = true;
                    mniOptionsReadWrittenDataCarrier.Checked = true;
                    _coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(TicketPosition.Manual));
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Could not load datacarrier.\n" + exception.Message, "DC Load Error");
                }
            }
            // ReSharper restore EmptyGeneralCatchClause
        }
        
        /// <summary>
        /// Sets ReadSide to Front on every BarcodeLayer of the carrier, changing the carrier in
        /// place. Other layer types are left as they are.
        /// </summary>
        private void SetReadSideToFront(DataCarrier dataCarrier)
        {
            foreach (var layer in dataCarrier.Layers)
            {
                var barcodeLayer = layer as BarcodeLayer;
                if (barcodeLayer != null)
                {
                    barcodeLayer.ReadSide = TicketSide.Front;
                }
            }
        }

        /// <summary>
        /// Writes the window's position and size as four values under a per-user registry key,
        /// creating the key if needed. It returns early until _loaded is set, and swallows every
        /// registry error so that storing the geometry never interrupts the UI.
        /// </summary>
        private void SaveLocationAndSize()
        {
            if (!_loaded)
            {
                return;
            }

            try
            {
                RegistryKey oRegKey = Registry.CurrentUser;
                RegistryKey cs = oRegKey.CreateSubKey(@"Software\TorvoZo\CoderSimulator");
                cs.SetValue("PosX", Location.X);
                cs.SetValue("PosY", Location.Y);
                cs.SetValue("Width", Size.Width);
                cs.SetValue("Height", Size.Height);
                cs.Close();
                oRegKey.Close();
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch
            {
            }
            // ReSharper restore EmptyGeneralCatchClause
        }
        
        /// <summary>
        /// Walks the installed printers and stops at the default one. If none is marked default, it
        /// returns the settings of the last printer listed. With no printers installed it returns
        /// null, and the preview handler then does nothing.
        /// </summary>
        private PrinterSettings GetDefaultPrinterSettings()
        {
            PrinterSettings selectedPrinter = null;
            foreach (string sPrinterName in PrinterSettings.InstalledPrinters)
            {
                selectedPrinter = new PrinterSettings();
                selectedPrinter.PrinterName = sPrinterName;
                if (selectedPrinter.IsDefaultPrinter)
                {
                    break;
                }
            }
            return selectedPrinter;
        }

        /// <summary>
        /// Returns the settings chosen in a print dialog, or null when the user cancels.
        /// </summary>
        private PrinterSettings SelectPrinterSettings()
        {
            var dlg = new PrintDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.PrinterSettings;
            }
            return null;
        }

        /// <summary>
        /// Appends a line to the action list and sets TopIndex to the last item, so the newest
        /// entry stays in view. With five items, TopIndex becomes 4.
        /// </summary>
        private void WriteListBoxMessage(string message)
        {
            ControlHelper.UIThread(this, () =>
            {
                lsbActions.Items.Add(message);
                lsbActions.TopIndex = lsbActions.Items.Count - 1;
            });
        }
        
        /// <summary>
        /// When a window handle exists, copies the device's settings into the controls. It then
        /// always invalidates the imprint box and calls Application.DoEvents, so pending paint
        /// messages are processed before it returns. The randomizer flag decides which pair of text
        /// boxes is enabled: fixed serial number and chip id when it is off, the two random
        /// templates when it is on.
        /// </summary>
        private void UpdateView()
        {
            ControlHelper.UIThread(this, () =>
            {
                if (_handleCreated)
                {
                    SetCoder(_coderSimulator);
                    // Assigning Checked and Text can raise the CheckedChanged and TextChanged
                    // handlers, which write the same values back into the device.
                    btnUseFixSerialNumber.Checked = !_coderSimulator.UseRandomizer;
                    tbxFixSerialNumber.Enabled = !_coderSimulator.UseRandomizer;
                    tbxFixSerialNumber.Text = _coderSimulator.FixSerialNumber.ToString();
                    tbxFixChipId.Enabled = !_coderSimulator.UseRandomizer;
                    tbxFixChipId.Text = _coderSimulator.FixChipId.ToString();
                    btnUseRandSerialNumber.Checked = _coderSimulator.UseRandomizer;
                    tbxRandSerialNumber.Enabled = _coderSimulator.UseRandomizer;
                    tbxRandSerialNumber.Text = _coderSimulator.RandomSerialNumberTemplate;
                    tbxRandChipId.Enabled = _coderSimulator.UseRandomizer;
                    tbxRandChipId.Text = _coderSimulator.RandomChipIdTemplate;
                    mniOptionsReadWrittenDataCarrier.Checked = _coderSimulator.ReadRecentlyWrittenDataCarrier;
                    mniDataCarrierAutoSave.Checked = _autoSave;
                }
                pbxTicketImprint.Invalidate();
                Application.DoEvents();
            });
        }

        /// <summary>
        /// Claim and Release only record the call in the action list.
        /// </summary>
        public void Claim()
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Device claimed.");
            });
        }

        public void Release()
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Device released.");
            });
        }

        /// <summary>
        /// Rejects a null carrier on the caller's thread. Then, inside the UI call, it switches the
        /// ticket background by identification type and logs the identification.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            ControlHelper.UIThread(this, () =>
            {
                SetTicketBackground(dataCarrier.Identification);
                WriteListBoxMessage("Write DataCarrier: " + dataCarrier.Identification);
            });
        }
        
        public void ClearPrintBuffer()
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Clear Print Buffer");
            });
        }

        public void UpdatePrintBuffer(Bitmap imprint)
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Update Print Buffer");
            });
        }
        
        /// <summary>
        /// Logs the print. With auto-save on and a live handle, it then opens the save dialog for
        /// the current carrier. It goes through UIThreadInvoke, where the other callbacks use
        /// UIThread.
        /// </summary>
        public void PrintTicket(TicketPrintParams printParams)
        {
            ControlHelper.UIThreadInvoke(this, () =>
            {
                WriteListBoxMessage("Print Ticket");
                if (_autoSave)
                {
                    if (_handleCreated)
                    {
                        SaveDataCarrier();
                    }
                }
            });
        }
        
        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Transport Ticket to: " + destination);
            });
        }
        
        public void ReadDataCarrier(DataCarrier dataCarrier)
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Read DataCarrier: " + dataCarrier.Identification);
            });
        }

        /// <summary>
        /// Feeding from either leporello position switches the background to the barcode ticket.
        /// Other positions keep the current background and are only logged.
        /// </summary>
        public void FeedTicket(TicketFeedParams feedParams)
        {
            ControlHelper.UIThread(this, () =>
            {
                if (feedParams.FeedPosition == TicketPosition.Leporello1 ||
                    feedParams.FeedPosition == TicketPosition.Leporello2)
                {
                    SetTicketBackgroundImage(Resources.TicketTypeBarcode);
                }
                WriteListBoxMessage("Feed Ticket: " + feedParams.FeedPosition);
            });
        }
        
        public void Eject(TicketPosition destination)
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Eject Ticket: " + destination);
            });
        }
        
        /// <summary>
        /// The erase parameters are logged through their ToString.
        /// </summary>
        public void EraseTicket(TicketEraseParams eraseParams)
        {
            ControlHelper.UIThread(this, () =>
            {
                var strBuilder = new StringBuilder();
                strBuilder.Append("Erase Ticket: ");
                strBuilder.Append(eraseParams.ToString());
                WriteListBoxMessage(strBuilder.ToString());
            });
        }

        public void OpenShutter()
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Open Shutter");
            });
        }

        public void CloseShutter()
        {
            ControlHelper.UIThread(this, () =>
            {
                WriteListBoxMessage("Close Shutter");
            });
        }
        
        /// <summary>
        /// Stretches Bitmap2 over the whole box with white keyed out, so only the printed marks
        /// cover the background image. It reads Bitmap2 whenever the device reports Filled, so that
        /// flag must be set only while Bitmap2 exists.
        /// </summary>
        private void PictureBoxTicket_Paint(object sender, PaintEventArgs e)
        {
            if (_coderSimulator.Filled)
            {
                var imageAttributes = new ImageAttributes();
                imageAttributes.SetColorKey(Color.White, Color.White);
                e.Graphics.DrawImage(_coderSimulator.Bitmap2,
                                     new Rectangle(0, 0, pbxTicketImprint.Width, pbxTicketImprint.Height),
                                     0f, 0f, _coderSimulator.Bitmap2.Width, _coderSimulator.Bitmap2.Height,
                                     GraphicsUnit.Pixel, imageAttributes);
            }
        }
        
        /// <summary>
        /// Flips whether the device reads back its recently written carrier, and mirrors the new
        /// value in the menu check.
        /// </summary>
        private void mniOptionsReadWrittenDataCarrier_Click(object sender, EventArgs e)
        {
            _coderSimulator.ReadRecentlyWrittenDataCarrier = !_coderSimulator.ReadRecentlyWrittenDataCarrier;
            mniOptionsReadWrittenDataCarrier.Checked = _coderSimulator.ReadRecentlyWrittenDataCarrier;
            UpdateView();
        }
        
        /// <summary>
        /// Keeps the box at a height-to-width ratio of 1.56 by shrinking whichever side is too
        /// long, then centres it within the old width. At 300 by 390 pixels the ratio is 1.3, so
        /// the width becomes 250 and Left becomes 25. At 200 by 400 the ratio is 2.0, so the height
        /// becomes 312 and Left stays 0. A zero width skips the adjustment.
        /// </summary>
        private void PictureBoxTicket_Resize(object sender, EventArgs e)
        {
            if (resizing)
            {
                return;
            }
            resizing = true;
            double x = pbxTicketImprint.Width;
            double y = pbxTicketImprint.Height;
            if (x != 0)
            {
                if (y / x < 1.56)
                {
                    pbxTicketImprint.Width = (int)(y / 1.56);
                }
                else
                {
                    pbxTicketImprint.Height = (int)(x * 1.56);
                }
                pbxTicketImprint.Left = ((int)x - pbxTicketImprint.Width) / 2;
            }
            resizing = false;
        }
        
        private void mniDataCarrierSave_Click(object sender, EventArgs e)
        {
            SaveDataCarrier();
        }
        
        /// <summary>
        /// Forgets the device's recently written carrier. The imprint in Bitmap2 is kept.
        /// </summary>
        private void mniDataCarrierClear_Click(object sender, EventArgs e)
        {
            _coderSimulator.RecentlyWrittenDataCarrier = null;
        }
        
        /// <summary>
        /// Lists XML files first with an all-files fallback, and passes the chosen path to
        /// LoadDataCarrier, which reports its own errors.
        /// </summary>
        private void mniDataCarrierLoad_Click(object sender, EventArgs e)
        {
            // ReSharper disable UseObjectOrCollectionInitializer
            using (var dlg = new OpenFileDialog())
            // ReSharper restore UseObjectOrCollectionInitializer
            {
                dlg.AddExtension = true;
                dlg.DefaultExt = "xml";
                // ReSharper disable LocalizableElement
                dlg.Filter = "Xml-Files (*.xml)|*.xml|All Files (*.*)|*.*";
                // ReSharper restore LocalizableElement
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    LoadDataCarrier(dlg.FileName);
                }
            }
        }
        
        /// <summary>
        /// Toggles the auto-save flag read by PrintTicket, and mirrors it in the menu check.
        /// </summary>
        private void mniDataCarrierAutoSave_Click(object sender, EventArgs e)
        {
            _autoSave = !_autoSave;
			mniDataCarrierAutoSave.Checked = _autoSave;
        }
        
        private void clearToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lsbActions.Items.Clear();
        }

        /// <summary>
        /// Restores the stored position and size from the per-user registry key. With a single
        /// monitor, a stored point past the primary monitor's width or height is replaced by (10,
        /// 10). For example, PosX 2000 on a 1920-pixel-wide screen opens the window at 10, 10.
        /// Registry errors are ignored. _loaded is set last, so the Location and Size assignments
        /// here do not reach SaveLocationAndSize.
        /// </summary>
        private void CoderSimulatorForm_Load(object sender, EventArgs e)
        {
            // ReSharper disable EmptyGeneralCatchClause

            try
            {
                RegistryKey oRegKey = Registry.CurrentUser;
                RegistryKey cs = oRegKey.OpenSubKey(@"Software\TorvoZo\CoderSimulator", true);
                Object x = null;
                Object y = null;
                Object width = null;
                Object height = null;
                if (cs != null)
                {
                    x = cs.GetValue("PosX");
                    y = cs.GetValue("PosY");
                    if (SystemInformation.MonitorCount == 1)
                    {
                        if ((int) x > SystemInformation.PrimaryMonitorSize.Width ||
                            (int) y > SystemInformation.PrimaryMonitorSize.Height)
                        {
                            x = 10;
                            y = 10;
                        }
                    }
                    width = cs.GetValue("Width");
                    height = cs.GetValue("Height");
                    cs.Close();
                }
                oRegKey.Close();
                if (x != null && y != null)
                {
                    Location = new Point((int)x, (int)y);
                }
                if (width != null && height != null)
                {
                    Size = new Size((int)width, (int)height);
                }
            }
            catch
            {
            }

            // ReSharper restore EmptyGeneralCatchClause

            _loaded = true;
        }
        
        /// <summary>
        /// Only a window in the normal state stores its geometry, so maximizing or minimizing does
        /// not overwrite the saved bounds.
        /// </summary>
        private void CoderSimulatorForm_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                SaveLocationAndSize();
            }
        }

        private void CoderSimulatorForm_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                SaveLocationAndSize();
            }
        }
        
        /// <summary>
        /// Prints one page to the printer the user picks. A cancelled dialog prints nothing.
        /// </summary>
        private void mniDataCarrierPrint_Click(object sender, EventArgs e)
        {
            PrinterSettings settings = SelectPrinterSettings();
            if (settings != null)
            {
                // ReSharper disable UseObjectOrCollectionInitializer
                using (var document = new PrintDocument())
                // ReSharper restore UseObjectOrCollectionInitializer
                {
                    document.PrinterSettings = settings;
                    document.PrintPage += PrintDoc_PrintPage;
                    document.Print();
                }
            }
        }
        
        /// <summary>
        /// Draws Bitmap2 at full size over a copy of the background image, with white keyed out.
        /// The composite then goes into a rectangle at the page origin, 54 by 85 millimetres
        /// because the int cast truncates 85.7 to 85. The imprint box must have a background image,
        /// because the copy is built from it.
        /// </summary>
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs args)
        {
            var imageAttributes = new ImageAttributes();
            imageAttributes.SetColorKey(Color.White, Color.White);
            const Single width = 54.0f;
            const Single height = 85.7f;
            int printWidth = (int)width;
            int printHeight = (int)height;
            // Millimetre page units make the integer rectangle below a size in millimetres.
            args.Graphics.PageUnit = GraphicsUnit.Millimeter;
            var image = new Bitmap(pbxTicketImprint.BackgroundImage);
            using (Graphics g = Graphics.FromImage(image))
            {
                if (_coderSimulator.Bitmap2 != null)
                {
                    g.DrawImage(_coderSimulator.Bitmap2,
                                new Rectangle(0, 0, image.Width, image.Height),
                                0f, 0f, _coderSimulator.Bitmap2.Width, _coderSimulator.Bitmap2.Height,
                                GraphicsUnit.Pixel, imageAttributes);
                }
            }
            // The colour key is applied again here, so white areas of the composite leave the
            // paper untouched.
            args.Graphics.DrawImage(image,
                                    new Rectangle(0, 0, printWidth, printHeight),
                                    0f, 0f, image.Width, image.Height,
                                    GraphicsUnit.Pixel, imageAttributes);
            args.HasMorePages = false;
        }
        
        /// <summary>
        /// Previews the same single page on the default printer, or on the last installed printer
        /// when none is default. With no printer installed, nothing opens.
        /// </summary>
        private void mniDataCarrierPrintPreview_Click(object sender, EventArgs e)
        {
            PrinterSettings settings = GetDefaultPrinterSettings();
            if (settings != null)
            {
                // ReSharper disable UseObjectOrCollectionInitializer
                using (var document = new PrintDocument())
                // ReSharper restore UseObjectOrCollectionInitializer
                {
                    document.PrinterSettings = settings;
                    document.PrintPage += PrintDoc_PrintPage;
                    // ReSharper disable UseObjectOrCollectionInitializer
                    using (var printDialog = new PrintPreviewDialog())
                    // ReSharper restore UseObjectOrCollectionInitializer
                    {
                        printDialog.TopLevel = true;
                        printDialog.ShowInTaskbar = true;
                        printDialog.Document = document;
                        printDialog.PrintPreviewControl.BackgroundImage = pbxTicketImprint.BackgroundImage;
                        printDialog.ShowDialog();
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the position from the detected combo box, raises TicketDetected on the device,
        /// then logs it. The button and the Events menu item both come here.
        /// </summary>
        private void RaiseTicketDetectedEvent()
        {
            var position = ((ComboBoxItem)cmbTicketDectedPosition.SelectedItem).Position;
            _coderSimulator.RaiseTicketDetected(new TicketDetectedEventArgs(position));
            WriteListBoxMessage("Event \"Ticket Detected\"  with value  '" + position + "'  raised.");
        }
        
        private void btnRaiseTicketDetected_Click(object sender, EventArgs e)
        {
            RaiseTicketDetectedEvent();
        }
        
        private void mniEventsRaiseTicketDetected_Click(object sender, EventArgs e)
        {
            RaiseTicketDetectedEvent();
        }
        
        /// <summary>
        /// Same shape for the inserted event. The event reaches the device before the log line is
        /// written.
        /// </summary>
        private void RaiseTicketInsertedEvent()
        {
            var position = ((ComboBoxItem)cmbTicketInsertedPosition.SelectedItem).Position;
            _coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(position));
            WriteListBoxMessage("Event \"Ticket Inserted\"  with value  '" + position + "'  raised.");
        }
        
        private void btnRaiseTicketInserted_Click(object sender, EventArgs e)
        {
            RaiseTicketInsertedEvent();
        }
        
        private void mniEventsRaiseTicketInserted_Click(object sender, EventArgs e)
        {
            RaiseTicketInsertedEvent();
        }
        
        /// <summary>
        /// Same shape for the removed event, using the removed combo box's selection.
        /// </summary>
        private void RaiseTicketRemovedEvent()
        {
            var position = ((ComboBoxItem)cmbTicketRemovedPosition.SelectedItem).Position;
            _coderSimulator.RaiseTicketRemoved(new TicketRemovedEventArgs(position));
            WriteListBoxMessage("Event \"Ticket Removed\"  with value  '" + position + "'  raised.");
        }
        
        private void btnRaiseTicketRemoved_Click(object sender, EventArgs e)
        {
            RaiseTicketRemovedEvent();
        }
        
        private void mniEventsRaiseTicketRemoved_Click(object sender, EventArgs e)
        {
            RaiseTicketRemovedEvent();
        }
        
        private void propertyGridCoder_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each power radio button raises PowerStateChanged with this form as the sender, then logs
        /// the new state.
        /// </summary>
        private void btnPowerStateOnline_Click(object sender, EventArgs e)
        {
            _coderSimulator.RaisePowerStateChanged(new PowerStateChangedEventArgs(this, 
                                                                                  PowerState.Online));
            WriteListBoxMessage("Event \"Power State Changed\" with value  'Online'  raised.");
        }

        private void btnPowerStateOffline_Click(object sender, EventArgs e)
        {
            _coderSimulator.RaisePowerStateChanged(new PowerStateChangedEventArgs(this, 
                                                                                  PowerState.OffOrOffline));
            WriteListBoxMessage("Event \"Power State Changed\" with value  'OffOrOffline'  raised.");
        }

        /// <summary>
        /// Accepts a typed DataCarrierWithImprint as a copy, and plain file drops as a link.
        /// </summary>
        private void pnlTicketImprint_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataCarrierWithImprint)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// A typed wrapper replaces the device's written carrier and Bitmap2 directly, and clears
        /// Bitmap2 when the wrapper has no imprint. Otherwise only the first dropped file is loaded
        /// through LoadDataCarrier; the loop stops after it.
        /// </summary>
        private void pnlTicketImprint_DragDrop(object sender, DragEventArgs e)
        {
            var dataObject = e.Data.GetData(typeof(DataCarrierWithImprint));
            var dataCarrierWithImprint = dataObject as DataCarrierWithImprint;
            if (dataCarrierWithImprint != null)
            {
                _coderSimulator.RecentlyWrittenDataCarrier = dataCarrierWithImprint.DataCarrier;
                _coderSimulator.Bitmap2 = dataCarrierWithImprint.Imprint != null
                                              ? (Bitmap)dataCarrierWithImprint.Imprint.Image
                                              : null;
            }
            else
            {
                // ReSharper disable once UnusedVariable
                var formats = e.Data.GetFormats();
                var oData = e.Data.GetData(DataFormats.FileDrop);
                if (oData != null)
                {
                    var strings = (Array)oData;
                    // ReSharper disable once UseIndexedProperty
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (string str in strings)
                    {
                        LoadDataCarrier(str);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts a drag only when the device has a written carrier. It writes the wrapper to a
        /// temporary XML file named after the carrier's identification, so a target outside the
        /// form receives a file. It also attaches the wrapper object itself for the form's own drop
        /// handler.
        /// </summary>
        private void pbxTicketImprint_MouseDown(object sender, MouseEventArgs e)
        {
            if (_coderSimulator.RecentlyWrittenDataCarrier != null)
            {
                var identification = _coderSimulator.RecentlyWrittenDataCarrier.Identification.ToString();
                _currentIdFileName = Path.Combine(Path.GetTempPath(), identification + ".xml");
                SaveDataCarrierWithImprint(_currentIdFileName);
                var dataObject = new DataObject();
                dataObject.SetData(DataFormats.FileDrop, new[] { _currentIdFileName });
                var dataCarrierWithImprint = new DataCarrierWithImprint();
                dataCarrierWithImprint.DataCarrier = _coderSimulator.RecentlyWrittenDataCarrier;
                if (_coderSimulator.Bitmap2 != null)
                {
                    dataCarrierWithImprint.Imprint = new Photo(_coderSimulator.Bitmap2);
                }
                dataObject.SetData(dataCarrierWithImprint);
                pnlTicketImprint.DoDragDrop(dataObject, DragDropEffects.All);
            }
        }

        private void pnlTicketImprint_QueryContinueDrag(object sender, QueryContinueDragEventArgs args)
        {
            if (args.Action == DragAction.Cancel)
            {
                if (!string.IsNullOrEmpty(_currentIdFileName))
                {
                    if (File.Exists(_currentIdFileName))
                    {
                    }
                }
            }
        }
        
        private void saveImprintToolStripMenuItem_Click(object sender, EventArgs args)
        {
            SaveImprint();
        }
        
        private void CoderSimulatorForm_Shown(object sender, EventArgs args)
        {
            UpdateView();
        }
        
        private void tbxFixSerialNumber_KeyPress(object sender, KeyPressEventArgs args)
        {
            AllowOnlyNumericInput(args);
        }

        /// <summary>
        /// Stores the text only when it parses as a UInt64. An empty box, for example after
        /// deleting the last digit, or a value above 18446744073709551615 makes Parse throw. The
        /// exception message is shown and FixSerialNumber keeps its previous value.
        /// </summary>
        private void tbxFixSerialNumber_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // ReSharper disable once UnusedVariable
                var toCheck = UInt64.Parse(tbxFixSerialNumber.Text);
                _coderSimulator.FixSerialNumber = tbxFixSerialNumber.Text;
            }
            catch(Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        
        private void tbxFixChipId_KeyPress(object sender, KeyPressEventArgs args)
        {
            AllowOnlyNumericInput(args);
        }
        
        /// <summary>
        /// Text that is not a valid uint clears the box instead of updating FixChipId. An example
        /// is 5000000000, which exceeds 4294967295.
        /// </summary>
        private void tbxFixChipId_TextChanged(object sender, EventArgs e)
        {
            uint dimension;
            if (uint.TryParse(tbxFixChipId.Text, out dimension))
            {
                _coderSimulator.FixChipId = dimension;
            }
            else
            {
                tbxFixChipId.Text = string.Empty;
            }
        }
        
        /// <summary>
        /// Any exception from setting the template is shown to the user, and the box keeps the text
        /// as typed.
        /// </summary>
        private void tbxRandSerialNumber_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _coderSimulator.RandomSerialNumberTemplate = tbxRandSerialNumber.Text;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void tbxRandChipId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _coderSimulator.RandomChipIdTemplate = tbxRandChipId.Text;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Acts only for the button that becomes checked, so the CheckedChanged raised on the other
        /// button does nothing. The checked one sets UseRandomizer and refreshes which text boxes
        /// are enabled.
        /// </summary>
        private void btnUseRandSerialNumber_CheckedChanged(object sender, EventArgs args)
        {
            if (btnUseRandSerialNumber.Checked)
            {
                _coderSimulator.UseRandomizer = true;
                UpdateView();
            }
        }

        private void btnUseFixSerialNumber_CheckedChanged(object sender, EventArgs args)
        {
            if (btnUseFixSerialNumber.Checked)
            {
                _coderSimulator.UseRandomizer = false;
                UpdateView();
            }
        }
    }
}
