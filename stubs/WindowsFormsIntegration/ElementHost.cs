// Stand-in for the WinForms host of a WPF element (WindowsFormsIntegration's ElementHost), which Mono
// lacks: a plain control holding its child (a stand-in WPF element, PresentationCore), drawing nothing.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public UIElement Child { get; set; }
    }
}
