/*
 * Contract for a view that refreshes when given an UpdateHint value.
 */
namespace TorvoZo.OposCashDesk
{
    public interface IVintageOposView
    {
        void UpdateView(UpdateHint hint);
    }
}
