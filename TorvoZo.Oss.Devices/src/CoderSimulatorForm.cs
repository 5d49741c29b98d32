/*
 * Implements the device-facing side of a simulated coder window. Each public callback logs its
 * operation to the action list through ControlHelper.UIThread, and printing callbacks grow a
 * history of imprint bitmaps that the imprint box paints. AddNewImprint is the single way into
 * that history: it stores a clone, keeps at most ten entries, and points _imprintIndex at the
 * newest, which the next and previous buttons then move. WriteDataCarrier renders non-empty
 * barcode layers into new imprints, and save, load, print and drag-and-drop work on CurrentImprint
 * together with the device's recent carrier.
 */
namespace TorvoZo.Oss.Devices
{
    using System;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.DataCarriers;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections.Generic;


    public partial class CoderSimulatorForm : Form
    {
		#region Private Fields

		private CoderSimulatorDevice _coderSimulator;
		/// <summary>
		/// Tracks whether the window handle exists. UpdateView and the print callbacks skip
		/// handle-dependent work while it is false.
		/// </summary>
		private volatile bool _handleCreated;
		/// <summary>
		/// Toggled from the AutoSave menu. When set, both PrintTicket overloads open the save
		/// dialog.
		/// </summary>
		private bool _autoSave;
		/// <summary>
		/// Holds off SaveLocationAndSize until the Load handler has restored the stored geometry.
		/// </summary>
		private bool _loaded;
		/// <summary>
		/// Path of the temporary XML file written at the start of each drag from the imprint box.
		/// </summary>
		private string _currentIdFileName;

		/// <summary>
		/// Imprint history in insertion order, owned by the form. Every entry is a clone made by
		/// AddNewImprint, and it is disposed when evicted or when the form closes.
		/// </summary>
		private List<Bitmap> _imprints = new List<Bitmap>();
		/// <summary>
		/// Index of the shown imprint. -1 means none is shown; after any AddNewImprint with a
		/// bitmap it points at the last entry.
		/// </summary>
		private int _imprintIndex = -1;

		#endregion

		#region Ctor

		protected override void OnLoad(EventArgs args)
        {
            base.OnLoad(args);
        }
		/// <summary>
		/// Disposes every stored imprint before the base closing logic runs.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs args)
		{
			this.ClearAllImprints();
			base.OnClosing(args);
		}
		private void mniOptions_DropDownOpened(object sender, System.EventArgs args)
		{
		}

		#endregion

		#region Public Methods

		public void CloseWindow()
		{
			// form may be closed by different threads
			ControlHelper.UIThread(this, 
				() =>
			{
				this.Close();
        	});
        }

		#endregion

		#region Private Methods

		private void CoderSimulatorForm_HandleDestroyed(object sender, EventArgs e)
		{
			_handleCreated = false;
		}
		private void CoderSimulatorForm_HandleCreated(object sender, EventArgs e)
		{
			_handleCreated = true;
		}  
        /// <summary>
        /// Compares by reference, so repeated UpdateView calls leave an already shown device in the
        /// property grid.
        /// </summary>
        private void SetCoder(CoderSimulatorDevice coderSimulatorDevice)
        {
			if(this.tbgCoderProperties.SelectedObject != coderSimulatorDevice)
			{
				this.tbgCoderProperties.SelectedObject = coderSimulatorDevice;
			}
        }
		/// <summary>
		/// Offers a single .xml ticket-file filter and writes through SaveDataCarrierWithImprint. A
		/// cancelled dialog writes nothing, and any exception ends in a message box.
		/// </summary>
		private void SaveDataCarrier()
        {
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.AddExtension = true;
				dialog.DefaultExt = "xml";
				dialog.Filter = "Ticket file|*.xml";
				dialog.FilterIndex = 0;

				if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
						this.SaveDataCarrierWithImprint(dialog.FileName);
					}
					catch (System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(this, "Could not save bitmap\n" + ex.Message, "DC Save Error");
					}
				}
			}
      }
		/// <summary>
		/// Saves only the shown history entry. The dialog and the save share one try block, so a
		/// failure in either is reported.
		/// </summary>
		private void SaveImprint()
		{
			if (this.CurrentImprint != null)
			{

				try
				{
					using (SaveFileDialog dialog = new SaveFileDialog())
					{
						dialog.AddExtension = true;
						dialog.DefaultExt = "bmp";

						if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						{
							// .bmp is appended to the chosen name, so ticket.xml becomes
							// ticket.xml.bmp, the sibling file the fallback in LoadDataCarrier
							// reads.
							this.CurrentImprint.Save(dialog.FileName + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
						}
					}
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(this, "Could not save bitmap\n" + ex.Message, "Imprint Save Error");
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this, "No imprint found\n", "Save Imprint");
			}
		}
		/// <summary>
		/// Prefers the recently written carrier and falls back to the recently read one, so a
		/// carrier that was only read can still be saved. The Photo holds the shown imprint only,
		/// not the whole history.
		/// </summary>
		private void SaveDataCarrierWithImprint(string fileName)
		{

			DataCarrierWithImprint docu = new DataCarrierWithImprint();
			
			if (_coderSimulator.RecentlyWrittenDataCarrier != null)
			{
				docu.DataCarrier = _coderSimulator.RecentlyWrittenDataCarrier;
			}
			else if(_coderSimulator.RecentlyReadDataCarrier != null)
			{
				docu.DataCarrier = _coderSimulator.RecentlyReadDataCarrier;
			}

			if (this.CurrentImprint != null)
			{
				docu.Imprint = new Photo(this.CurrentImprint);
			}

			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fileName))
			{
				System.Xml.Serialization.XmlSerializer ser = new  System.Xml.Serialization.XmlSerializer(typeof(DataCarrierWithImprint));
				ser.Serialize(writer, docu);
			}
		}
		/// <summary>
		/// Reads the wrapper format first. Any exception in that block, including one from the
		/// device calls after a successful parse, moves on to the fallback, which reopens the file
		/// as a bare DataCarrier. A loaded imprint is appended to the history instead of replacing
		/// it. A wrapper without an imprint leaves the history as it is.
		/// </summary>
		private void LoadDataCarrier(string fileName)
		{

			try
			{
				using (System.IO.FileStream reader = new  System.IO.FileStream(fileName, System.IO.FileMode.Open))
				{
					System.Xml.Serialization.XmlSerializer ser = new  System.Xml.Serialization.XmlSerializer(typeof(DataCarrierWithImprint));
					DataCarrierWithImprint wrapper = (DataCarrierWithImprint)ser.Deserialize(reader);
					// A carrier found in the wrapper becomes the recently written carrier and is
					// marked to be read back. Its barcode read side is turned to the front, the
					// menu check is set, and a TicketInserted event at Manual is raised on the
					// device.
					if (wrapper.DataCarrier != null)
					{
						this._coderSimulator.RecentlyWrittenDataCarrier = wrapper.DataCarrier;

						this._coderSimulator.ReadRecentlyWrittenDataCarrier = true;
						this.SetReadSideToFront(wrapper.DataCarrier);

						this.mniOptionsReadWrittenDataCarrier.Checked = true;
						this._coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(TicketPosition.Manual));
					}
				
					if (wrapper.Imprint != null)
					{
						this.AddNewImprint((System.Drawing.Bitmap) wrapper.Imprint.Image);
					}

				}
			}
			catch
			{
				// no wrapper: just the pure data

				try
				{
					using(System.IO.FileStream reader = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
					{
						System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DataCarrier));
						DataCarrier dataCarrier = (DataCarrier) ser.Deserialize(reader);
							
						// The read side is fixed before the carrier is handed to the device.
						this.SetReadSideToFront(dataCarrier);
						this._coderSimulator.RecentlyWrittenDataCarrier = dataCarrier;
					}
				
					try
					{
						// Reads the sibling fileName + ".bmp", for example a.xml.bmp for a.xml.
						// The bitmap is disposed right after AddNewImprint has stored its clone,
						// which releases the file that Image.FromFile keeps open.
						using (System.Drawing.Bitmap image = (System.Drawing.Bitmap) System.Drawing.Bitmap.FromFile(fileName + ".bmp"))
						{
							this.AddNewImprint(image);
						}
					}
					catch
					{
						// No imprint available => no problem
					}

					// These steps run only once the bare carrier has parsed. A failure goes to the
					// message box below without changing the read-back option.
					this._coderSimulator.ReadRecentlyWrittenDataCarrier = true;
					this.mniOptionsReadWrittenDataCarrier.Checked = true;

					this._coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(TicketPosition.Manual));
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Could not load datacarrier.\n" + ex.Message, "DC Load Error");
				}
		
			}
      }
      /// <summary>
      /// Sets ReadSide to Front on every BarcodeLayer of the carrier, changing the carrier in
      /// place. Other layer types are left as they are.
      /// </summary>
      private void SetReadSideToFront(DataCarrier dataCarrier)
      {
			foreach(Layer layer in dataCarrier.Layers)
			{
				BarcodeLayer barcodeLayer = layer as BarcodeLayer;
				if (barcodeLayer != null)
				{
					barcodeLayer.ReadSide = TicketSide.Front;
				}
			}
		}
		/// <summary>
		/// Stores Location and Size as four values under a per-user key, creating the key when it
		/// is missing. It returns at once until _loaded is set, and both keys are released by the
		/// using blocks.
		/// </summary>
		private void SaveLocationAndSize()
		{
			if (!_loaded)
			{
				return;
			}
			try
			{
				using (Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.CurrentUser)
				{
					using (Microsoft.Win32.RegistryKey key = localMachine.CreateSubKey("Software\\TorvoZo\\CoderSimulator"))
					{
						key.SetValue("PosX", this.Location.X);
						key.SetValue("PosY", this.Location.Y);
						key.SetValue("Width", this.Size.Width);
						key.SetValue("Height", this.Size.Height);
					}	
				}
			}
			catch
			{
				// ignore errors.
			}
		}

		#region ICoder Forms

		/// <summary>
		/// Appends a line to the action list and moves TopIndex to it, so the newest entry stays in
		/// view. With five entries, TopIndex becomes 4.
		/// </summary>
		public void WriteListBoxMessage(string message)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.lsbActions.Items.Add(message);

					this.lsbActions.TopIndex = this.lsbActions.Items.Count - 1;
				});
		}
		/// <summary>
		/// Pushes the device's settings into the controls only while a handle exists. It then calls
		/// Application.DoEvents to process pending messages before returning.
		/// </summary>
		private void UpdateView()
        {
			ControlHelper.UIThread(this, 
				() =>
				{
					if (_handleCreated)
					{
						this.SetCoder(_coderSimulator);

						//Fix Serial Number
						this.btnUseFixSerialNumber.Checked = !_coderSimulator.UseRandomizer;
						// Assigning Checked and Text can fire the CheckedChanged and TextChanged
						// handlers, which write the same values back into the device. The
						// randomizer flag enables either the fixed pair or the template pair of
						// text boxes.
						this.tbxFixSerialNumber.Enabled = !_coderSimulator.UseRandomizer;
						this.tbxFixSerialNumber.Text = _coderSimulator.FixSerialNumber.ToString();

						//Fix ChipId
						this.tbxFixChipId.Enabled = !_coderSimulator.UseRandomizer;
						this.tbxFixChipId.Text = _coderSimulator.FixChipId.ToString();

						// Randomized Serial Number
						this.btnUseRandSerialNumber.Checked = _coderSimulator.UseRandomizer;
						this.tbxRandSerialNumber.Enabled = _coderSimulator.UseRandomizer;
						this.tbxRandSerialNumber.Text = _coderSimulator.RandomSerialNumberTemplate;

						//Randomized ChipId
						this.tbxRandChipId.Enabled = _coderSimulator.UseRandomizer;
						this.tbxRandChipId.Text = _coderSimulator.RandomChipIdTemplate;

						this.mniOptionsReadWrittenDataCarrier.Checked = _coderSimulator.ReadRecentlyWrittenDataCarrier;

						this.mniDataCarrierAutoSave.Checked = _autoSave;
					}

			Application.DoEvents();
        });
		}

		#endregion

		#region Bitmaps

		/// <summary>
		/// Enables previous when the index is above 0, and next when it is below the last entry,
		/// and shows a 1-based position. With three imprints at index 0, previous is off, next is
		/// on and the label reads "1 / 3". An empty history at index -1 reads "0 / 0".
		/// </summary>
		private void UpdateImprintIndicatorControls()
		{
			bool btnPreviousEnable = _imprints.Count > 0 && _imprintIndex > 0;
			bool btnNextEnable = _imprints.Count > 0 && _imprintIndex < _imprints.Count - 1;
 
            this.btnPreviousImprint.Enabled = btnPreviousEnable;
            this.btnNextImprint.Enabled = btnNextEnable; 
            this.lblImprintIndicator.Text = (_imprintIndex + 1).ToString() + " / " + _imprints.Count.ToString();
		}
		/// <summary>
		/// Returns the bitmap at _imprintIndex, or null when the history is empty or the index is
		/// -1. The bitmap stays owned by the history; callers here read it, wrap it or clone it,
		/// and ApplyBarcodeLayer draws only on a clone.
		/// </summary>
		private Bitmap CurrentImprint
		{
			get
			{
				Bitmap currentImprint = null;

				if (_imprints.Count > 0 && _imprintIndex > -1)
				{
					currentImprint = _imprints[_imprintIndex];
				};
                return currentImprint;
			}
		}
		/// <summary>
		/// Stores a clone, so the caller keeps ownership of the bitmap it passes and may dispose it
		/// right away, as ApplyBarcodeLayer and the fallback load do. The index then points at the
		/// newest entry, the box is repainted and the indicator is updated. A null imprint leaves
		/// the history, the index and the display unchanged.
		/// </summary>
		private void AddNewImprint(Bitmap imprint)
		{
			if (imprint != null)
			{
				Bitmap clonedImprint = (Bitmap) imprint.Clone();
				_imprints.Add(clonedImprint);

				// Keeps ten entries at most. With ten stored, adding one makes eleven, so entry 0
				// is removed and disposed and _imprintIndex becomes 9.
				if (_imprints.Count > 10)
				{
					Bitmap firstImprint = _imprints[0];
					_imprints.Remove(firstImprint);
					firstImprint.Dispose();
					firstImprint = null;
				}

				_imprintIndex = _imprints.Count - 1;
				this.pbxTicketImprint.Invalidate();
				UpdateImprintIndicatorControls();
                // DoEvents lets the invalidated box repaint before the method returns.
                Application.DoEvents();
			}
		}
		/// <summary>
		/// Works from an array snapshot: the list is emptied first, then each bitmap is disposed.
		/// </summary>
		private void ClearAllImprints()
		{
			Bitmap[] imprintList = _imprints.ToArray();

			_imprints.Clear();

			foreach (Bitmap imprint in imprintList)
			{
				imprint.Dispose();
			}
		}
		/// <summary>
		/// Returns a new 640 by 1024 pixel, 24-bit bitmap at 300 dpi, about 54.2 by 86.7 mm, which
		/// the caller owns. It is painted white first. The background and then the imprint are each
		/// stretched to full size with white keyed out, so white imprint pixels let the background
		/// show through. Either input may be null.
		/// </summary>
		private System.Drawing.Bitmap CombineImages(System.Drawing.Image background, System.Drawing.Bitmap imprint)
		{
			//Bilder kombinieren
			System.Drawing.Bitmap combinedBitmap = new System.Drawing.Bitmap(640, 1024, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			combinedBitmap.SetResolution(300, 300);

			System.Drawing.Imaging.ImageAttributes attributs = new System.Drawing.Imaging.ImageAttributes();
			attributs.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);
			using (System.Drawing.Graphics gs2 = System.Drawing.Graphics.FromImage(combinedBitmap))
			{
				gs2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				gs2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				gs2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				gs2.Clear(System.Drawing.Color.White);
				if (background != null)
				{
					gs2.DrawImage(background, new System.Drawing.Rectangle(0, 0, combinedBitmap.Width, combinedBitmap.Height),
					                          0, 0, background.Width, background.Height, System.Drawing.GraphicsUnit.Pixel, attributs);
				}
				if (imprint != null)
				{
					gs2.DrawImage(imprint, new System.Drawing.Rectangle(0, 0, combinedBitmap.Width, combinedBitmap.Height),
					                       0, 0, imprint.Width, imprint.Height, System.Drawing.GraphicsUnit.Pixel, attributs);
				}
			}
			return combinedBitmap;
		}
		/// <summary>
		/// Both DataCarrierDescriptor and RfidTicketIdentification get the keycard background. Any
		/// other identification, including null, gets the barcode background.
		/// </summary>
		private void SetTicketBackground(TorvoZo.Oss.Common.Identifications.Identification identification)
		{
			if(identification is TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor || identification is TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)
			{
				this.pbxTicketImprint.BackgroundImage = TorvoZo.Oss.Devices.Properties.Resources.TicketTypeKeycard;
				return;
			}

			this.pbxTicketImprint.BackgroundImage = Oss.Devices.Properties.Resources.TicketTypeBarcode;

		}
		private void SetTicketBackgroundImage(System.Drawing.Image image)
		{
			this.pbxTicketImprint.BackgroundImage = image;
		}

		#endregion

		#region LogMessages

		/// <summary>
		/// Typed entry for the inserted and removed position combo boxes. RaiseTicketInsertedEvent
		/// and RaiseTicketRemovedEvent cast SelectedItem to this type, and the ComboBox displays it
		/// through ToString.
		/// </summary>
		public class ComboBoxItem1 
		{
			public ComboBoxItem1(TicketPosition position)
			{
				this.Position = position;

			}
			public TicketPosition Position { get; set; }

			public override string ToString()
			{
				return this.Position.ToString();
			}
		}
		/// <summary>
		/// Typed entry for the exception-error combo box. TryApplyingExceptionSetting reads
		/// ErrorCode from the selected entry.
		/// </summary>
		public class ComboBoxItem2 
		{
			public ComboBoxItem2(DeviceErrorCode errorCode)
			{
				this.ErrorCode = errorCode;
			}
			public DeviceErrorCode ErrorCode { get; set; }

			public override string ToString()
			{
				return ErrorCode.ToString();
			}
		}

		#endregion

		#endregion

		#region ICoder      

		/// <summary>
		/// Claim and Release only record the call in the action list.
		/// </summary>
		public void Claim()
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Device claimed.");
				});
     
		}
        public void Release()
        {
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Device released.");
				});

        }
      
		/// <summary>
		/// Checks for null on the caller's thread. Inside the UI call it logs, switches the
		/// background, and renders each BarcodeLayer retrieved for LayerAction.Create whose data is
		/// not empty. Each rendered layer adds one imprint to the history.
		/// </summary>
		public void WriteDataCarrier(DataCarrier dataCarrier)
        {
			if (dataCarrier == null)
				throw new ArgumentNullException("dataCarrier");

			ControlHelper.UIThread(this,
				() =>
				{
					this.WriteListBoxMessage("Write DataCarrier: " + dataCarrier.Identification.ToString());

					//Change Ticket Background
					this.SetTicketBackground(dataCarrier.Identification);

					// print on the slip, whereever there is something that has to be printed.
					foreach (BarcodeLayer layer in dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create))
					{
						if (layer.GetData().Length > 0)
						{
							this.ApplyBarcodeLayer(layer);
						}
					}
				});
		}
		/// <summary>
		/// Draws one barcode onto a clone of the shown imprint and appends the result, so earlier
		/// history entries stay unchanged. When there is no imprint yet, a white 640 by 1024 bitmap
		/// at 300 dpi is added first to draw on.
		/// </summary>
		private void ApplyBarcodeLayer(BarcodeLayer barcodeLayer)
		{
			if (this.CurrentImprint == null)
			{
				using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(640, 1024, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
				{
					bmp.SetResolution(300, 300);
				
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
					{
						g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
						g.Clear(System.Drawing.Color.White);
					}

					// AddNewImprint stores its own clone, so bmp can be disposed when the using
					// block ends.
					this.AddNewImprint(bmp);
				}
			}

			// The working clone is disposed after AddNewImprint has made its own copy of the
			// finished drawing.
			using (Bitmap currentImprint = (Bitmap) this.CurrentImprint.Clone())
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(currentImprint))
				{
					// dpi value of the test slip: 300.
					g.PageUnit = GraphicsUnit.Pixel;
					// DpiX and DpiY follow the imprint's resolution, which is 300 for the blank
					// bitmap created above.
					float dpiX = g.DpiX;
					float dpiY = g.DpiY;

					// Positions and sizes are in millimetres and become pixels as dpi × mm / 25.4,
					// truncated by the int casts. For a 300 dpi imprint, the default point (1, 63)
					// gives pixel (11, 744). The default size 53 by 10 gives 625 by 118 pixels.
					PointF ticketWritePosition = new PointF(1, 63);
					
					if (barcodeLayer.WritePosition != null)
					{
						ticketWritePosition = new PointF(barcodeLayer.WritePosition.X, barcodeLayer.WritePosition.Y);
					}

					Point position = new Point();
					position.X = (int) (dpiX * (ticketWritePosition.X / 25.4f));
					position.Y = (int) (dpiY * (ticketWritePosition.Y / 25.4f));

					SizeF ticketWriteSize = new SizeF(53, 10);
					if (barcodeLayer.WritePosition != null)
					{
						ticketWriteSize = new SizeF(barcodeLayer.WritePosition.Width, barcodeLayer.WritePosition.Height);
					}

					Size size = new Size();
					size.Width  = (int) (dpiX * (ticketWriteSize.Width  / 25.4f));
					size.Height = (int) (dpiY * (ticketWriteSize.Height / 25.4f));

					// Without a WritePosition, the barcode is drawn unrotated and centred.
					float angle = 0;
					if (barcodeLayer.WritePosition != null)
					{
						angle = barcodeLayer.WritePosition.Angle;
					}

					StringAlignment alignment = StringAlignment.Center;
					if (barcodeLayer.WritePosition != null)
					{
						alignment = barcodeLayer.WritePosition.Alignment;
					}

					Rectangle rectangle;
					rectangle = new Rectangle();
					rectangle.X = position.X;
					rectangle.Y = position.Y;
					rectangle.Width = size.Width;
					rectangle.Height = size.Height;

					// The layer's bytes are read as ASCII text and encoded as Interleaved 2 of 5
					// at the imprint's resolution and the millimetre size. The image is then drawn
					// into the pixel rectangle at the given angle with RotationMode.TopLeft.
					String vchData = System.Text.Encoding.ASCII.GetString(barcodeLayer.GetData());

					Barcodes.BarcodeGenerator.Resolution resolution = new Barcodes.BarcodeGenerator.Resolution(dpiX, dpiY);
					Barcodes.BarcodeGenerator barcodeGenerator = new Barcodes.BarcodeGenerator();

					using (System.Drawing.Image image = barcodeGenerator.EncodeInterleaved2of5(vchData, resolution, ticketWriteSize, alignment))
					{
						TorvoZo.Oss.Common.Ticketing.GraphicsHelper.DrawBitmap(g, image, rectangle, angle, Common.Ticketing.RotationMode.TopLeft);
					}
				}
				this.AddNewImprint(currentImprint);
			}
		}
		/// <summary>
		/// Records the clear request in the action list.
		/// </summary>
		public void ClearPrintBuffer()
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Clear Print Buffer");
					this.AddNewImprint(null);
				});
		}
		/// <summary>
		/// Logs the update and appends a clone of the given imprint as the newest history entry. A
		/// null imprint is only logged.
		/// </summary>
		public void UpdatePrintBuffer(Bitmap imprint)
        {
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Update Print Buffer");
					this.AddNewImprint(imprint);
				});
		}
		/// <summary>
		/// Runs through UIThreadInvoke. It logs, appends the given imprint, and with auto-save on
		/// and a live handle opens the save dialog, which then saves that imprint as the current
		/// one.
		/// </summary>
		public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
		{
			ControlHelper.UIThreadInvoke(this, 
				() =>
				{
					this.WriteListBoxMessage("Print Ticket (with imprint)");
					this.AddNewImprint(imprint);
					if (this._autoSave && _handleCreated)
					{
						this.SaveDataCarrier();
					}
				});
		}
		/// <summary>
		/// Behaves like the overload above without adding an imprint. Auto-save then writes
		/// whichever imprint is currently shown.
		/// </summary>
		public void PrintTicket(TicketPrintParams printParams)
		{
			ControlHelper.UIThreadInvoke(this, 
				() =>
				{
					this.WriteListBoxMessage("Print Ticket");
					if (this._autoSave && _handleCreated)
					{
						this.SaveDataCarrier();
					}
				});
		}
		public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Transport Ticket to: " + destination.ToString());
				});
		}
		/// <summary>
		/// A null carrier is skipped without a log line.
		/// </summary>
		public void ReadDataCarrier(DataCarriers.DataCarrier dataCarrier)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					if (dataCarrier != null)
					{
						this.WriteListBoxMessage("Read DataCarrier: " + dataCarrier.Identification.ToString());	
					}
				});
		}
		/// <summary>
		/// Feeding from either leporello position switches the background to the barcode ticket.
		/// Other positions keep the current background and are only logged.
		/// </summary>
		public void FeedTicket(TicketPosition feedPosition)
		{
			ControlHelper.UIThread(this, 
				() =>
			{
				if (feedPosition == TicketPosition.Leporello1 ||
                    feedPosition == TicketPosition.Leporello2)
                {
					this.SetTicketBackgroundImage(Oss.Devices.Properties.Resources.TicketTypeBarcode);
                }
              
                this.WriteListBoxMessage("Feed Ticket: " + feedPosition.ToString());
			});
		}
		public void Eject(TicketPosition destination)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Eject Ticket: " + destination.ToString());
				});
		}
		/// <summary>
		/// Only records the requested eject position; nothing else is changed.
		/// </summary>
		public void SetDefaultEjectPosition(TicketPosition ejectPos)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					this.WriteListBoxMessage("Set Default Eject Position: " + ejectPos.ToString());
				});
		}
		/// <summary>
		/// Logs the erase parameters through their ToString.
		/// </summary>
		public void EraseTicket(TicketEraseParams eraseParams)
		{
			ControlHelper.UIThread(this, 
				() =>
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("Erase Ticket: ");
					sb.Append(eraseParams.ToString());

					this.WriteListBoxMessage(sb.ToString());
					this.AddNewImprint(null);
				});
		}

		public void OpenShutter()
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("Open Shutter");
				});
		}
		public void CloseShutter()
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("Close Shutter");
				});
		}

		#endregion

		#region TicketProduction

		/// <summary>
		/// The four production calls only log; their parameters are not read.
		/// </summary>
		public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("Initialize Ticket Production");
				});
		}
		public void FinalizeTicketProduction()
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("Finalize Ticket Production");
				});
		}
		public void InitProduction(params ProductionParamsBase[] prodParamsList)
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("Init Ticket Production");
				});
		}
		public void EndProduction()
		{
			ControlHelper.UIThread(this, () =>
				{
					this.WriteListBoxMessage("End Ticket Production");
				});
		}

		#endregion

		#region EventHandler

		/// <summary>
		/// Flips whether the device reads back its recently written carrier, and mirrors it in the
		/// menu check before re-syncing the controls.
		/// </summary>
		private void mniOptionsReadWrittenDataCarrier_Click(object sender, EventArgs e)
		{
			_coderSimulator.ReadRecentlyWrittenDataCarrier = !_coderSimulator.ReadRecentlyWrittenDataCarrier;
			mniOptionsReadWrittenDataCarrier.Checked = _coderSimulator.ReadRecentlyWrittenDataCarrier;

			UpdateView();
		}
		/// <summary>
		/// Stretches the shown history entry over the whole box with white keyed out, so only its
		/// marks cover the background image. An empty history paints just the background.
		/// </summary>
		private void pbxTicketImprint_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Bitmap imprint = this.CurrentImprint;
			if (imprint != null)
			{
				System.Drawing.Imaging.ImageAttributes attributs = new System.Drawing.Imaging.ImageAttributes();
				attributs.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);
				e.Graphics.DrawImage(imprint, new System.Drawing.Rectangle(0, 0, this.pbxTicketImprint.Width, this.pbxTicketImprint.Height),
													   0, 0, imprint.Width, imprint.Height, System.Drawing.GraphicsUnit.Pixel, attributs);
			}
		}
		private void mniDataCarrierSave_Click(object sender, EventArgs e)
		{
			this.SaveDataCarrier();
		}
		/// <summary>
		/// Forgets the device's written carrier. The imprint history is kept.
		/// </summary>
		private void mniDataCarrierClear_Click(object sender, EventArgs e)
		{
			this._coderSimulator.RecentlyWrittenDataCarrier = null;
		}
		/// <summary>
		/// Lists XML files first with an all-files fallback. LoadDataCarrier reports its own
		/// errors.
		/// </summary>
		private void mniDataCarrierLoad_Click(object sender, EventArgs e)
		{
			using(OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.AddExtension = true;
				dialog.DefaultExt = "xml";
				dialog.Filter = "Xml-Files (*.xml)|*.xml|All Files (*.*)|*.*";

				if(dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					this.LoadDataCarrier(dialog.FileName);
				}
			}
		}
		/// <summary>
		/// Toggles the auto-save flag read by both PrintTicket overloads.
		/// </summary>
		private void mniDataCarrierAutoSave_Click(object sender, EventArgs e)
		{
			this._autoSave = !this._autoSave;
			this.mniDataCarrierAutoSave.Checked = this._autoSave;
		}
		private void clearToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			this.lsbActions.Items.Clear();
		}
		/// <summary>
		/// Restores the saved geometry. On a single monitor, a stored point beyond the primary
		/// monitor's width or height resets to (10, 10); PosX 2500 on a 1920-wide screen opens at
		/// 10, 10. _loaded is set last, so the Location and Size assignments here do not write back
		/// through SaveLocationAndSize.
		/// </summary>
		private void CoderSimulatorForm_Load(object sender, EventArgs e)
		{
			try
			{
            Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.CurrentUser;
				Microsoft.Win32.RegistryKey key = localMachine.OpenSubKey("Software\\TorvoZo\\CoderSimulator", true);
				object x = null;
				object y = null;
				object width = null;
				object height = null;
				if (key != null)
				{
					x = key.GetValue("PosX");
					y = key.GetValue("PosY");

                    if (SystemInformation.MonitorCount == 1)
                    {
                        if(((int)x)>SystemInformation.PrimaryMonitorSize.Width || ((int)y)>SystemInformation.PrimaryMonitorSize.Height)
                        {
                            x = 10;
                            y = 10;
                        }
                    }

					width = key.GetValue("Width");
					height = key.GetValue("Height");
					key.Close();
				}
				localMachine.Close();
				if (x != null && y != null)
					this.Location = new System.Drawing.Point((int) x, (int) y);
				if (width != null && height != null)
					this.Size = new System.Drawing.Size((int) width, (int) height);

                
            }
			catch
			{
				// ignore errors.
			}
			_loaded = true;
		}
        /// <summary>
        /// First full sync of the controls once the form is shown and its handle exists.
        /// </summary>
        private void CoderSimulatorForm_Shown(object sender, EventArgs args)
		{
			UpdateView();
		}
        /// <summary>
        /// Only the normal window state stores geometry, so maximized or minimized bounds never
        /// overwrite the saved ones.
        /// </summary>
        private void CoderSimulatorForm_SizeChanged(object sender, EventArgs e)
        {
            if(this.WindowState == FormWindowState.Normal)
            {
                SaveLocationAndSize();
            }
        }
        private void CoderSimulatorForm_LocationChanged(object sender, EventArgs e)
        {
            if(this.WindowState == FormWindowState.Normal)
            {
                SaveLocationAndSize();
            }
        }
		/// <summary>
		/// Walks the installed printers and stops at the default one. Without a default it returns
		/// the last printer's settings, and with no printers it returns null.
		/// </summary>
		private System.Drawing.Printing.PrinterSettings GetDefaultPrinterSettings()
		{
			PrinterSettings printerSettings = null;

			foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
			{
				printerSettings = new System.Drawing.Printing.PrinterSettings();
				printerSettings.PrinterName = printerName;

				if (printerSettings.IsDefaultPrinter)
				{
					break;
				}
			}
			return printerSettings;
		}
		/// <summary>
		/// Returns the settings chosen in the print dialog, or null when the user cancels.
		/// </summary>
		private System.Drawing.Printing.PrinterSettings SelectPrinterSettings()
		{
			PrintDialog pd = new PrintDialog();
			 if(pd.ShowDialog() == DialogResult.OK)
			 {
				
				 PrinterSettings printerSetting = pd.PrinterSettings;
				 
				return printerSetting;
			 }
			  
			return null;
		}
		/// <summary>
		/// Prints one page to the chosen printer. A cancelled dialog prints nothing.
		/// </summary>
		private void mniDataCarrierPrint_Click(object sender, EventArgs e)
		{
			PrinterSettings printerSetting = this.SelectPrinterSettings();
			if(printerSetting != null)
			{
				using (System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument())
				{
					printDoc.PrinterSettings = printerSetting;
					printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
					printDoc.Print();
				}
			}
		}
		/// <summary>
		/// Copies the background image and draws the shown imprint over it with white keyed out.
		/// The composite goes into a 54 by 85 mm rectangle at the page origin, because 85.7
		/// truncates to 85. The copy is disposed after drawing, and the job is always one page. The
		/// imprint box must have a background image.
		/// </summary>
		private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs args)
		{
			System.Drawing.Imaging.ImageAttributes attributs = new System.Drawing.Imaging.ImageAttributes();
			attributs.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);

			float slipWidthInMm = 54.0f;
			float slipHeightInMm = 85.7f;
			int slipWidthInPxA5 = (int)slipWidthInMm;
			int slipHeigthInPxA5 = (int)slipHeightInMm;

			// Millimetre page units make the integer rectangle below a size in millimetres.
			args.Graphics.PageUnit = GraphicsUnit.Millimeter;

            using (Bitmap printBitmap = new Bitmap(this.pbxTicketImprint.BackgroundImage))
			{
				using (System.Drawing.Graphics gs2 = System.Drawing.Graphics.FromImage(printBitmap))
				{
					if (this.CurrentImprint != null)
					{

						gs2.DrawImage(this.CurrentImprint,
							new System.Drawing.Rectangle(0, 0, printBitmap.Width, printBitmap.Height),
							0,
							0,
							CurrentImprint.Width,
							CurrentImprint.Height,
							GraphicsUnit.Pixel,
							attributs);
					}
				}

				args.Graphics.DrawImage(printBitmap,
							new System.Drawing.Rectangle(0, 0, slipWidthInPxA5, slipHeigthInPxA5),
							0,
							0,
							printBitmap.Width,
							printBitmap.Height,
							GraphicsUnit.Pixel,
							attributs);

				args.HasMorePages = false;
			}
            
		}
		/// <summary>
		/// Previews the same single page on the default printer, or on the last installed one when
		/// none is default. Nothing opens when no printer is installed.
		/// </summary>
		private void mniDataCarrierPrintPreview_Click(object sender, EventArgs e)
		{
			PrinterSettings printerSetting = this.GetDefaultPrinterSettings();
			if(printerSetting != null)
			{
				using (System.Drawing.Printing.PrintDocument printDoc = new  System.Drawing.Printing.PrintDocument())
				{
					printDoc.PrinterSettings = printerSetting;
					printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);

					using(System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog())
					{
						dlg.TopLevel = true;
						dlg.ShowInTaskbar = true;
						dlg.Document = printDoc;
						dlg.PrintPreviewControl.BackgroundImage = this.pbxTicketImprint.BackgroundImage;
						dlg.ShowDialog();
					}
				}
			}
		}
		/// <summary>
		/// Expects a selected ComboBoxItem1. The button and the Events menu item both come here,
		/// and the event reaches the device before the log line is written.
		/// </summary>
		private void RaiseTicketInsertedEvent()
		{
            TicketPosition position = ((ComboBoxItem1) cmbTicketInsertedPosition.SelectedItem).Position;
			_coderSimulator.RaiseTicketInserted(new TicketInsertedEventArgs(position));
			WriteListBoxMessage("Event \"Ticket Inserted\"  with value  '" + position.ToString() + "'  raised.");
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
            TicketPosition position = ((ComboBoxItem1) cmbTicketRemovedPosition.SelectedItem).Position;
			_coderSimulator.RaiseTicketRemoved(new TicketRemovedEventArgs(position));
			WriteListBoxMessage("Event \"Ticket Removed\"  with value  '" + position.ToString() + "'  raised.");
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
		/// Each power button raises PowerStateChanged with this form as the sender, then logs the
		/// new state.
		/// </summary>
		private void btnPowerStateOnline_Click(object sender, EventArgs e)
		{
			_coderSimulator.RaisePowerStateChanged(new PowerStateChangedEventArgs(this, PowerState.Online));
			WriteListBoxMessage("Event \"Power State Changed\" with value  'Online'  raised.");
		}
		private void btnPowerStateOffline_Click(object sender, EventArgs e)
		{
			_coderSimulator.RaisePowerStateChanged(new PowerStateChangedEventArgs(this, PowerState.OffOrOffline));
			WriteListBoxMessage("Event \"Power State Changed\" with value  'OffOrOffline'  raised.");
		}

		/// <summary>
		/// Accepts a typed DataCarrierWithImprint as a copy, and plain file drops as a link.
		/// </summary>
		private void pnlTicketImprint_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CoderSimulatorForm.DataCarrierWithImprint)))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Link;
			}
		}
		/// <summary>
		/// A typed wrapper replaces the written carrier, and its imprint, if any, is appended to
		/// the history. Otherwise the first dropped file is loaded and the method returns, so any
		/// other files are ignored.
		/// </summary>
		private void pnlTicketImprint_DragDrop(object sender, DragEventArgs args)
		{
			DataCarrierWithImprint dataCarrier = args.Data.GetData(typeof(DataCarrierWithImprint)) as DataCarrierWithImprint;
			if(dataCarrier != null)
			{
				_coderSimulator.RecentlyWrittenDataCarrier = dataCarrier.DataCarrier;
				if (dataCarrier.Imprint != null)
				{
					this.AddNewImprint((Bitmap) dataCarrier.Imprint.Image);
				}
			}
			else
			{
				string[] formats = args.Data.GetFormats();
				Array o = (Array) args.Data.GetData(DataFormats.FileDrop);

				if (o != null)
				{
					foreach (string fileName in o)
					{
						// No filter in place. We will try and see.
						this.LoadDataCarrier(fileName);
						return;
					}
				}
			}
		}
		/// <summary>
		/// Needs a written carrier before it starts. The temporary file is named after the
		/// identification plus .xml in the temp folder and is rewritten on each drag of the same
		/// ticket. The DataObject carries both that path as FileDrop and the wrapper object, and
		/// the drag allows the Copy, Move and Scroll effects.
		/// </summary>
		private void pbxTicketImprint_MouseDown(object sender, MouseEventArgs e)
		{
			if (_coderSimulator.RecentlyWrittenDataCarrier != null)
			{
				string ticketId = _coderSimulator.RecentlyWrittenDataCarrier.Identification.ToString();

				this._currentIdFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), ticketId + ".xml");
				SaveDataCarrierWithImprint(this._currentIdFileName);

				DataObject data = new DataObject();
				data.SetData(DataFormats.FileDrop, new string[] {this._currentIdFileName});
            
				DataCarrierWithImprint dataCarrier = new DataCarrierWithImprint();
				dataCarrier.DataCarrier = _coderSimulator.RecentlyWrittenDataCarrier;
				if (this.CurrentImprint != null)
				{
					dataCarrier.Imprint = new Photo((Image)this.CurrentImprint);
				}
				
				data.SetData(dataCarrier);
				
				this.pnlTicketImprint.DoDragDrop(data, DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move);
			}
		}
		private void pnlTicketImprint_QueryContinueDrag(object sender, QueryContinueDragEventArgs args)
		{
			if (args.Action == DragAction.Cancel && !string.IsNullOrEmpty(this._currentIdFileName))
			{
				// Deleting the temporary file does not work always. There seems to be a timing problem:
				// after the deletion still the 'File Not Found' dialog pops up. The file is therefore kept.
				System.IO.File.Exists(this._currentIdFileName);
			}
		}

		private void saveImprintToolStripMenuItem_Click(object sender, System.EventArgs args)
		{
		  this.SaveImprint();
		}

        /// <summary>
        /// Accepts any text that decimal.Parse takes, and stores it as typed. On failure, for
        /// example an empty box after deleting the last digit, it shows the message and puts the
        /// device's stored value back into the box.
        /// </summary>
        private void tbxFixSerialNumber_TextChanged(object sender, EventArgs e)
        {
            try
            {
                decimal.Parse(tbxFixSerialNumber.Text);
                _coderSimulator.FixSerialNumber = tbxFixSerialNumber.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tbxFixSerialNumber.Text = _coderSimulator.FixSerialNumber;
            }

		}
		/// <summary>
		/// Text that is not a valid UInt32 clears the box instead of updating FixChipId. An example
		/// is 5000000000, which exceeds 4294967295.
		/// </summary>
		private void tbxFixChipId_TextChanged(object sender, EventArgs e)
		{
            UInt32 value;

			if (UInt32.TryParse(tbxFixChipId.Text, out value))
			{
				_coderSimulator.FixChipId = value;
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
		}
		private void tbxRandChipId_TextChanged(object sender, EventArgs e)
		{
            try
            {
                _coderSimulator.RandomChipIdTemplate = tbxRandChipId.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
		}
		/// <summary>
		/// Acts only for the button that becomes checked, so the CheckedChanged raised on the other
		/// button does nothing. The checked one sets UseRandomizer and refreshes which text boxes
		/// are enabled.
		/// </summary>
		private void btnUseRandSerialNumber_CheckedChanged(object sender, System.EventArgs args)
		{
			if (btnUseRandSerialNumber.Checked)
			{
				_coderSimulator.UseRandomizer = true;
				UpdateView();
			}

		}
		private void btnUseFixSerialNumber_CheckedChanged(object sender, System.EventArgs args)
		{
			if (btnUseFixSerialNumber.Checked)
			{
				_coderSimulator.UseRandomizer = false;
				UpdateView();
			}
		}
		/// <summary>
		/// Moves one step toward newer imprints and stops at the newest. From index 1 of 3 it goes
		/// to 2, which disables next.
		/// </summary>
		private void btnNextImprint_Click(object sender, EventArgs e)
		{
			if (_imprintIndex < _imprints.Count - 1)
			{
				++_imprintIndex;
				this.pbxTicketImprint.Invalidate();
                UpdateImprintIndicatorControls();
            }
		}
		/// <summary>
		/// Moves one step toward older imprints and stops at index 0, where previous becomes
		/// disabled.
		/// </summary>
		private void btnPreviousImprint_Click(object sender, EventArgs e)
		{
			if (_imprintIndex > 0)
			{
				--_imprintIndex;
				this.pbxTicketImprint.Invalidate();
                UpdateImprintIndicatorControls(); 
            }
		}
		/// <summary>
		/// Outside the designer, checking the box applies the selected method and error as the
		/// device's exception setting, and unchecking removes all settings.
		/// </summary>
		private void cbxRaiseException_CheckedChanged(object sender, EventArgs e)
		{
            if (DesignMode)
			{
				return;
			}
			if (cbxRaiseException.Checked)
			{
				TryApplyingExceptionSetting();
			}
			else
			{
				_coderSimulator.ClearAllExceptionSettings();
			}
		}
		/// <summary>
		/// Changing the method or the error reapplies the setting, which only takes effect while
		/// the check box is set.
		/// </summary>
		private void cmbMethodName_SelectedIndexChanged(object sender, EventArgs e)
		{
			TryApplyingExceptionSetting();
		}
		private void cmbExceptionError_SelectedIndexChanged(object sender, EventArgs e)
		{
			TryApplyingExceptionSetting();
		}
		/// <summary>
		/// Always clears the device's exception settings first, so at most one is active
		/// afterwards. With the box checked, it adds the selected method name and error code. An
		/// empty method name leaves no setting at all.
		/// </summary>
		private void TryApplyingExceptionSetting()
		{
            if (DesignMode)
			{
				return;
			}
			_coderSimulator.ClearAllExceptionSettings();

			if (this.cbxRaiseException.Checked)
			{
				try
				{
					string methodName = (string)this.cmbMethodName.SelectedItem;
					DeviceErrorCode error = ((ComboBoxItem2)this.cmbExceptionError.SelectedItem).ErrorCode;

					if (!string.IsNullOrEmpty(methodName))
					{
						_coderSimulator.AddExceptionSetting(methodName, error);
					}
				}
				catch
				{
					// just ignore. 
					// Late initialization e.g. of comboboxes within GUI logic may raise NullPointer until the box is properly initialized.
				}
			}
		}
		/// <summary>
		/// Resets the device's current behavior when one is set.
		/// </summary>
		private void btnPitayaReloadBehaviorReset_Click(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			if (_coderSimulator.Behavior != null)
			{
				_coderSimulator.Behavior.Reset();
			}
        }
		/// <summary>
		/// Maps the selected name onto a device behavior. The two recognised names each create
		/// their behavior bound to this device. Any other name removes the behavior and logs
		/// 'Standard'. The selection must be a string, because Equals is called on it.
		/// </summary>
		private void cmbBehaviours_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			string behavior = (string)this.cmbBehaviours.SelectedItem;
			if (behavior.Equals("Pitaya Vending"))
			{
				_coderSimulator.Behavior = new PitayaStandardBehavior(_coderSimulator);
				WriteListBoxMessage("New \"Behavior\" applied: 'Pitaya Vending'.");
			}
			else if (behavior.Equals("Pitaya Reload"))
			{
				_coderSimulator.Behavior = new PitayaReloadDataCarrierBehavior(_coderSimulator);
				WriteListBoxMessage("New \"Behavior\" applied: 'Pitaya Reload'.");
			}
			else
			{
				_coderSimulator.Behavior = null;
				WriteListBoxMessage("New \"Behavior\" applied: 'Standard'.");
			}
		}
		#endregion
	}
}
