/*
 * Report output formats; Pdf is 0 and the others follow as 1 to 3.
 */
namespace TorvoZo.Oss.Permissions
{
    public enum ReportFormat
    {
        Pdf = 0,
        Xml,
        Csv,
        Html
    }
}
