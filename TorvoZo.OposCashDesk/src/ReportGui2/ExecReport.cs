/*
 * Delegate type for any method taking no arguments and returning nothing.
 */
namespace TorvoZo.OposCashDesk.ReportGui2
{
    public delegate void ExecReport();
}
