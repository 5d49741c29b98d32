/*
 * Stand-in for the Windows call user32 SetForegroundWindow, which the cash desk (029,
 * VintageOposCashDeskController.SetMainWindowToForeground) makes to bring its main window forward
 * when 071 hands it an order or a cancelation. Mono has no user32: it looks the call up in its own
 * support library, which lacks it. Under Mono the desk's App.config maps the call here (dllmap).
 * There is no window manager to hand the focus over: the desk's window, shown, is the one in front,
 * so the call answers as a host does for a window it brought forward (nonzero), zero for no window.
 * Build: gcc -shared -fPIC -o libforegroundwindow.so foregroundwindow.c (029's build does it, beside the program).
 */
int SetForegroundWindow(void *hWnd)
{
    return hWnd != 0;
}
