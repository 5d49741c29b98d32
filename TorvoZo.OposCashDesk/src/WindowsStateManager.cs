/*
 * Switches a form's window state while remembering the state before the last change. Maximize,
 * Minimize and Normal each record the current state first. SetToPrevious swaps the current and
 * recorded states, so two calls in a row end where they began.
 */
using System;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    public class WindowsStateManager
    {
        public WindowsStateManager(Form form)
        {
            // A null form throws ArgumentException carrying this type's full name.
            if (form == null)
            {
                throw new ArgumentException(this.GetType().FullName);
            }

            this._form = form;
            // Starts equal to the current state, so SetToPrevious before any change leaves the
            // window as it is.
            this._formWindowStatePrevious = form.WindowState;
        }

        /// <summary>
        /// Normal or Maximized counts as visible; Minimized does not, whatever Form.Visible says.
        /// </summary>
        public bool IsVisible()
        {
            if (this._form.WindowState != FormWindowState.Maximized && this._form.WindowState != FormWindowState.Normal)
            {
                return false;
            }

            return true;
        }

        public void SetToPrevious()
        {
            var state = this._form.WindowState;

            this._form.WindowState = this._formWindowStatePrevious;
            this._formWindowStatePrevious = state;
        }

        public void Maximize()
        {
            this._formWindowStatePrevious = this._form.WindowState;
            this._form.WindowState = FormWindowState.Maximized;
        }

        public void Minimize()
        {
            this._formWindowStatePrevious = this._form.WindowState;
            this._form.WindowState = FormWindowState.Minimized;
        }

        public void Normal()
        {
            this._formWindowStatePrevious = this._form.WindowState;
            this._form.WindowState = FormWindowState.Normal;
        }

        public void TopMost()
        {
            this._form.TopMost = true;
        }

        public void ResetTopMost()
        {
            this._form.TopMost = false;
        }

        public bool IsWindowMinimize()
        {
            if (this._form.WindowState == FormWindowState.Minimized)
                return true;

            return false;
        }

        public bool IsWindowMaximize()
        {
            if (this._form.WindowState == FormWindowState.Maximized)
                return true;

            return false;
        }

        public bool IsWindowNormal()
        {
            if (this._form.WindowState == FormWindowState.Normal)
                return true;

            return false;
        }

        // handles
        private Form _form;
        private FormWindowState _formWindowStatePrevious;
    }
}
