/*
 * Forwards each IUser32NativeMethods call unchanged to the matching user32 export, and callers
 * share one instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Google.Hpe.Utils.SystemNative;

/// <summary>
/// Calls user32 through P/Invoke. It runs on Windows only.
/// </summary>
public class User32NativeMethodsImpl : IUser32NativeMethods
{
    public static User32NativeMethodsImpl Instance { get; } = new();

    /// <summary>
    /// The private constructor leaves Instance as the only object of this class.
    /// </summary>
    private User32NativeMethodsImpl()
    {
    }

    public IntPtr GetForegroundWindow() => NativeGetForegroundWindow();

    public uint GetWindowThreadProcessId(IntPtr hWnd, out int processId) =>
        NativeGetWindowThreadProcessId(hWnd, out processId);

    public int MessageBox(IntPtr owner, string text, string caption, uint type) =>
        NativeMessageBox(owner, text, caption, type);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr NativeGetForegroundWindow();

    [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
    private static extern uint NativeGetWindowThreadProcessId(IntPtr hWnd, out int processId);

    /// <summary>
    /// Uses the wide-character export with Unicode marshalling, so both strings reach MessageBoxW
    /// as UTF-16.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MessageBoxW", CharSet = CharSet.Unicode)]
    private static extern int NativeMessageBox(IntPtr hWnd, string text, string caption, uint type);
}
