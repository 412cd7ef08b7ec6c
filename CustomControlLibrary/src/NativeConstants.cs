/*
 * Win32 mouse-activation message and reply codes, read by ToolStripEx.WndProc; the private
 * constructor blocks creating an instance.
 */
namespace CustomControlLibrary
{
    internal sealed class NativeConstants
    {
        internal const uint MA_ACTIVATE = 1;
        internal const uint MA_ACTIVATEANDEAT = 2;
        internal const uint MA_NOACTIVATE = 3;
        internal const uint MA_NOACTIVATEANDEAT = 4;
        internal const uint WM_MOUSEACTIVATE = 33;

        private NativeConstants()
        {
        }
    }
}
