/*
 * Declares receipt printing from PrintData, with success reported through Result.
 */
namespace TorvoZo.FiscalDevices
{
    public interface IPrint
    {
        Result PrintReceipt(PrintData printData);
    }
}
