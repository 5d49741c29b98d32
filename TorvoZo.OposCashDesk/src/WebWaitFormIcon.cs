/*
 * Three icon kinds; Download is 0 and the default value.
 */
namespace TorvoZo.OposCashDesk
{
    public enum WebWaitFormIcon
    {
        Download,
        Upload,
        Wait
    }

    
}
