/*
 * A toolbar drop-down lists languages, one item per culture showing its native name and image, and
 * the button itself shows the current choice. The constructor builds the items and picks the
 * starting face: the given default, or the first entry if there is no default, replaced by an
 * entry whose name matches the current thread's UI culture. Clicking an item copies its image and
 * text onto the button and raises CultureChanged. SelectLanguageInfo sets the button's face from
 * culture names without raising the event.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TorvoZo.OposCashDesk {
    internal class LanguageToolStripDropDownButton : System.Windows.Forms.ToolStripDropDownButton {


        /// <summary>
        /// The signature takes plain EventArgs, but item_Click passes a LanguageEventArgs, so
        /// handlers cast to read the chosen culture.
        /// </summary>
        public delegate void CultureChangedEventHandler(object? sender, EventArgs eventArgs);
        public event CultureChangedEventHandler? CultureChanged;
                

        public LanguageToolStripDropDownButton(List<LanguageInfo> languageInfos, LanguageInfo defaultLanguageInfo)
        {
            AddItems(languageInfos, defaultLanguageInfo);
        }

        /// <summary>
        /// The default is applied before the loop so that a culture match found later overrides it.
        /// For example, with default en-US, UI culture de-DE and both entries listed, the button
        /// ends up showing the German native name.
        /// </summary>
        private void AddItems(List<LanguageInfo> languageInfos, LanguageInfo defaultLanguageInfo) {
            string currentUiCulture = Thread.CurrentThread.CurrentUICulture.Name;

            // If there is no default and the list is empty, Text and Image keep their inherited
            // values.
            if (defaultLanguageInfo != null) {
                Text = defaultLanguageInfo.CultureInfo.NativeName;
                Image = defaultLanguageInfo.LanguageImage;
            }
            else if (languageInfos.Count > 0) {
                Text = languageInfos[0].CultureInfo.NativeName;
                Image = languageInfos[0].LanguageImage;
            }


            foreach (var info in languageInfos) {

                var menuItem = new System.Windows.Forms.ToolStripMenuItem();

                menuItem.Image = info.LanguageImage;
                menuItem.Name = info.CultureInfo.Name;
                menuItem.Text = info.CultureInfo.NativeName;
                // The CultureInfo kept in Tag is read back by item_Click and SelectLanguageInfo.
                menuItem.Tag = info.CultureInfo;
                menuItem.Click += new EventHandler(item_Click);
                DropDownItems.Add(menuItem);

                

                if (info.CultureInfo.Name == currentUiCulture) {
                    Text = menuItem.Text;
                    Image = info.LanguageImage;
                }
            }
        }

        /// <summary>
        /// An exact match on languageInfo returns at once. A match on defaultLanguageInfo is only
        /// remembered and is applied after the loop if no exact match was found. If neither name
        /// matches, the face stays as it was.
        /// </summary>
        public void SelectLanguageInfo(string languageInfo, string defaultLanguageInfo) {

            string text = null;
            Image? image = null;
            
            foreach (System.Windows.Forms.ToolStripMenuItem menuItem in DropDownItems) {
                if (menuItem.Tag is CultureInfo cultureInfo) {
                    if (cultureInfo.Name == languageInfo) {
                        Text = menuItem.Text;
                        Image = menuItem.Image;
                        return;
                    }
                    else if (cultureInfo.Name == defaultLanguageInfo) {
                        text = menuItem.Text;
                        image = menuItem.Image;
                    }
                }
            }

            // Both values must be set, so a default item without an image changes nothing.
            if (text != null && image != null) {
                Text = text;
                Image = image;
            }
        }
        
        /// <summary>
        /// The sender is the clicked menu item, and its Tag supplies the culture passed to
        /// subscribers.
        /// </summary>
        private void item_Click(object? sender, EventArgs e) {
            var item = (System.Windows.Forms.ToolStripMenuItem?)sender;

            Image = item.Image;
            Text = item.Text;

            var cultureInfo = (CultureInfo)item.Tag!;

            if (CultureChanged != null)
            {
                CultureChanged(this, new LanguageEventArgs(cultureInfo));
            }
        }        

        /// <summary>
        /// Pairs a culture with the image shown for it on the button and in its menu item.
        /// </summary>
        public class LanguageInfo {
            public LanguageInfo(CultureInfo cultureInfo, Image languageImage) {
                _cultureInfo = cultureInfo;
                _languageImage = languageImage;
            }
            private CultureInfo _cultureInfo;

            public CultureInfo CultureInfo {
                get { return _cultureInfo; }
                set { _cultureInfo = value; }
            }
            private Image _languageImage;

            public Image LanguageImage {
                get { return _languageImage; }
                set { _languageImage = value; }
            }
        }

        public class LanguageEventArgs : EventArgs
        {
            private CultureInfo _cultureInfo;

            public CultureInfo CultureInfo
            {
                get { return _cultureInfo; }
                set { _cultureInfo = value; }
            }
            
            public LanguageEventArgs(CultureInfo cultureInfo)
            {
                _cultureInfo = cultureInfo;
            }

            
        }

    }
}
