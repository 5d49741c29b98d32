using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace TorvoZo.ApplicationBase.ContactGui {
	/// <summary>
	/// A Wrapper for a Form that is to be shown as dialog window.  It
	/// handles the show and close of the dialog window and furthermore
	/// implements IDispose to easily handle the closing and the memory
	/// release of the window.
	///
	/// The wrapper can be instantiated in two ways.  With or without a
	/// parent.  If no parent is defined, the top-left border of the dialog
	/// is positioned at the location it would be shown normally.  If a
	/// parent is defined, the dialog window is centered relative to the
	/// parent windows value.
	/// </summary>
	public class DialogWrapper : IDisposable {

		#region Instance variables

		/// <summary>
		/// The dialog window (form) to be displayed.
		/// </summary>
		private Form _form;

		/// <summary>
		/// The parent form of the form.
		/// </summary>
		private Form _parentForm;

		/// <summary>
		/// A timer that is released when the wrapper is disposed.
		/// </summary>
		private System.Timers.Timer _timer;

		#endregion

		#region Constructors & Dispose methods

		/// A constructor defining the form/dialog to be wrapped.  The
		/// position of the dialog window will be placed at the position
		/// it would be shown with its settings made at creation.
		/// <param name="form">
		/// The dialog window to be wrapped
		/// </param>
		public DialogWrapper(Form form) {
			_form = form;
			_parentForm = null;

			_form.Show();
			// Show() does not block; DoEvents lets the window paint at once, before the caller
			// continues its work.
			Application.DoEvents();
		}

		/// A constructor defining the form/dialog plus its parent.  When
		/// constructed with parent relation, the position of the dialog
		/// window is calculated to be centered relative to the position
		/// of the parent window.
		/// <param name="form">
		/// The dialog window to be wrapped
		/// </param>
		/// <param name="parentForm">
		/// The dialog/form that called shownForm.
		/// </param>
		public DialogWrapper(Form form, Form parentForm) {
			_form = form;
			_parentForm = parentForm;

			// Manual start position is required, otherwise Show() replaces the computed Location
			// with the form's default placement.
			_form.StartPosition = FormStartPosition.Manual;

			// Centre over the parent: a parent at X 100 and 800 wide with a 400 wide dialog gives
			// X 100 + (800 - 400) / 2 = 300; a dialog larger than the parent gets an offset left
			// of or above it.
			Point p = new Point();
			p.X = _parentForm.Location.X + 
				(_parentForm.Width - _form.Width) / 2;
			p.Y = _parentForm.Location.Y + 
				(_parentForm.Height - _form.Height) / 2;

			_form.Location = p;

			_form.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// IDispose implementation.
		/// </summary>
		public void Dispose() {
			// Each field is nulled after release, so a second Dispose call does nothing except
			// activate the parent again.
			lock(this) {
				if (_form != null) {
					_form.Close();
					_form.Dispose();
					_form = null;
				}
				if (_timer != null) {
					_timer.Dispose();
					_timer = null;
				}
				if (_parentForm != null) {
					// Return focus to the opening window once the dialog is gone.
					_parentForm.Activate();
				}
			}
		}
		#endregion
	}
}
