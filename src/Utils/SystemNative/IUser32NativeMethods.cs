using System;

namespace Google.Hpe.Utils.SystemNative;

/// <summary>
/// The user32 calls that the dialogs make, so that a caller can hand in its own.
/// </summary>
public interface IUser32NativeMethods
{
    IntPtr GetForegroundWindow();

    uint GetWindowThreadProcessId(IntPtr hWnd, out int processId);

    int MessageBox(IntPtr owner, string text, string caption, uint type);
}
