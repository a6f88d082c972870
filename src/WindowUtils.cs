/*
 * Finds the foreground window and, when its process is named EmulatorName, makes that window the
 * owner of a WPF window by its handle. It uses the shared User32NativeMethodsImpl instance
 * directly rather than an injected one. Failures are only logged, and the caller sees zero or
 * false.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using Google.Hpe.Utils;
using Google.Hpe.Utils.SystemNative;
using Google.Play.Games.Logging;

namespace Google.Play.Games.Service.UI
{
    public class WindowUtils
    {
        private static readonly Logger _log = Logger.ForEnclosingType();
        private const string EmulatorName = "crosvm";

        /// <summary>
        /// Returns zero when there is no foreground window, when the process id is zero, when the
        /// process has another name, or when the process lookup fails.
        /// </summary>
        private static IntPtr DetermineOwnerWindow()
        {
            var foregroundWindow = User32NativeMethodsImpl.Instance.GetForegroundWindow();
            if (foregroundWindow == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }
            // A process id of zero means no process was reported, so the window is not used.
            User32NativeMethodsImpl.Instance.GetWindowThreadProcessId(foregroundWindow, out var pid);
            if (pid > 0)
            {
                try
                {
                    // The Process object is disposed once its name has been read.
                    using var process = Process.GetProcessById(pid);
                    var processName = process.ProcessName;
                    if (EmulatorName.Equals(processName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        _log.Info($"Using foreground window as dialog owner");
                        return foregroundWindow;
                    }
                }
                catch (Exception err)
                {
                    _log.Warn($"Exception trying to use foreground window for dialog: {err}");
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Owner is set, and true returned, only when the foreground window is the emulator's. That
        /// window belongs to another process, so the owner is set by its handle.
        /// </summary>
        public static bool TrySetEmulatorWindowAsOwner(Window window)
        {
            // Exceptions from both the lookup and the owner assignment are caught here, so callers
            // only ever see false.
            try
            {
                var handle = DetermineOwnerWindow();
                if (handle != IntPtr.Zero)
                {
                    new WindowInteropHelper(window).Owner = handle;
                    return true;
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Exception thrown while attempting to set emulator window as owner: {ex}");
            }
            return false;
        }
    }
}
