namespace TorvoZo.ApplicationBase
{
    using TorvoZo.ApplicationBase;
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public partial class HtmlMessageBoxForm : Form
    {
        public HtmlMessageBoxForm(Control parent, string caption)
        {
            this.StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            this.Text = caption;
            this.Parent = base.Parent;
        }

        public HtmlMessageBoxForm(Control parent, System.Collections.Generic.List<System.Tuple<string,string>> tableProperties, string caption, Color bgColor)
            : this(parent, caption)
        {
           
            string hexColor = bgColor.ToArgb().ToString("x8").Substring(2);
            
            StringBuilder sb = new StringBuilder();
            sb.Append($"<html>");
            sb.Append($"<body style=\"background-color:#{hexColor};\"/>");
            sb.Append($"<table>");
            foreach (var property in tableProperties)
            {
                sb.Append("<tr>");
                sb.Append("<td>");
                sb.Append("<b>");
                sb.Append(property.Item1);
                sb.Append("</b>");
                sb.Append("</td>");
                sb.Append("<td>");
                sb.Append(property.Item2);
                sb.Append("</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>");
            webBrowser.DocumentText = sb.ToString();
        }

        public HtmlMessageBoxForm(Control parent, string htmlText, string caption)
            : this(parent, caption)
        {
            webBrowser.DocumentText = htmlText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
