/*
 * Internal delegate type passing one bool named valid, visible only within this assembly.
 */
namespace TorvoZo.OposCashDesk {
    internal delegate void ValidSelectionChanged(bool valid);
}
