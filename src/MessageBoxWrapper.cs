/*
 * Shows native message boxes on the dispatcher thread and picks an owner window for each one.
 * ShowDialog tries three owners in order: the caller-supplied handle when it is the foreground
 * window, then the foreground window when its process is named EmulatorName, and last an invisible
 * top-most helper window. ShowDialogOverWindow builds the flag word and maps the native result
 * back to a MessageBoxResult.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Google.Hpe.Utils;
using Google.Hpe.Utils.SystemNative;
using Google.Play.Games.Logging;
using Google.Play.Games.Service.BattlestarEnvironment.API;
using Layout = Google.Play.Games.WpfUtils.Localization.Layout;

namespace Google.Play.Games.Service.UI;

public class MessageBoxWrapper
{
    private const string EmulatorName = "crosvm";
    private static readonly Logger _log = Logger.ForEnclosingType();
    private readonly Dispatcher _dispatcher;
    private readonly IBattlestarEnvironment _battlestarEnvironment;
    private readonly IUser32NativeMethods _user32NativeMethods;

    public MessageBoxWrapper(Dispatcher dispatcher, IBattlestarEnvironment battlestarEnvironment, IUser32NativeMethods user32NativeMethods)
    {
        _dispatcher = Require.NotNull(dispatcher);
        _battlestarEnvironment = Require.NotNull(battlestarEnvironment);
        _user32NativeMethods = Require.NotNull(user32NativeMethods);
    }

    /// <summary>
    /// This is set by DialogService. When it is unset, GetWindowOwner yields zero and the choice of
    /// owner falls through to the foreground-window check.
    /// </summary>
    public Func<nint> GetWindowOwnerHandle { private get; set; }

    public void ShowOkDialogSync(string text, MessageBoxImage icon)
    {
        // Invoke blocks the calling thread until the box is dismissed; the async variants return a
        // task instead.
        _dispatcher.Invoke(() =>
            ShowDialog(text, MessageBoxButton.OK, icon));
    }

    public async Task ShowOkDialogAsync(string text, MessageBoxImage icon)
    {
        await _dispatcher.InvokeAsync(() =>
            ShowDialog(text, MessageBoxButton.OK, icon));
    }

    public async Task<bool> ShowYesNoDialogAsync(string text, MessageBoxImage icon, bool isYesDefault)
    {
        // When isYesDefault is false, the MB_DEFBUTTON2 flag is added so that No is the default
        // button. Only a Yes result gives true, so closing the box any other way counts as no.
        return await _dispatcher.InvokeAsync(() =>
            ShowDialog(text, MessageBoxButton.YesNo, icon, isYesDefault ? 0 : C.MB_DEFBUTTON2) == MessageBoxResult.Yes);
    }

    private MessageBoxResult ShowDialog(
        string text, MessageBoxButton buttons, MessageBoxImage icon, uint defaultButton = 0)
    {
        var owner = GetWindowOwner();
        if (owner != IntPtr.Zero)
        {
            _log.Info($"Using GetWindowOwner value for ShowDialogOverWindow");
            return ShowDialogOverWindow(owner, text, buttons, icon, defaultButton);
        }

        // The foreground window is used only when its process name matches EmulatorName, compared
        // without regard to case. Any other process falls through to the helper window.
        owner = _user32NativeMethods.GetForegroundWindow();
        if (owner != IntPtr.Zero)
        {
            _user32NativeMethods.GetWindowThreadProcessId(owner, out var processId);
            if (processId > 0)
            {
                try
                {
                    var processName = Process.GetProcessById(processId).ProcessName;
                    if (EmulatorName.Equals(processName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        _log.Info($"Using foreground window for ShowDialogOverWindow");
                        return ShowDialogOverWindow(owner, text, buttons, icon, defaultButton);
                    }
                }
                catch (Exception ex)
                {
                    // If the process lookup fails, for example because the process has exited, the
                    // failure is logged and the helper window is used instead.
                    _log.Warn($"Exception trying to use foreground window for ShowDialogOverWindow: {ex}");
                }
            }
        }

        _log.Info($"Falling back to top-most window for ShowDialogOverWindow");
        // A 1x1 window at the screen origin with zero opacity stays unseen. Because it is top-most
        // and activated, it gives the box an owner that sits above other windows. It is closed as
        // soon as the modal box returns.
        var window = new Window
        {
            WindowStyle = WindowStyle.None,
            Icon = _battlestarEnvironment.AppIcon is { } appIcon
                ? System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                    appIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions())
                : null,
            WindowStartupLocation = WindowStartupLocation.Manual,
            Left = 0,
            Top = 0,
            Opacity = 0,
            Width = 1,
            Height = 1,
            Topmost = true,
            Visibility = Visibility.Visible
        };
        window.Show();
        window.Activate();

        var result = ShowDialogOverWindow(new WindowInteropHelper(window).Handle, text, buttons, icon, defaultButton);
        window.Close();
        return result;
    }

    private IntPtr GetWindowOwner()
    {
        var result = GetWindowOwnerHandle?.Invoke() ?? IntPtr.Zero;
        // A handle that is not the current foreground window is rejected. For example, a handle of
        // 0x1234 while 0x5678 is in front yields zero.
        if (result == IntPtr.Zero || result != _user32NativeMethods.GetForegroundWindow())
        {
            return IntPtr.Zero;
        }

        return result;
    }

    private MessageBoxResult ShowDialogOverWindow(
        IntPtr owner, string text, MessageBoxButton buttons, MessageBoxImage icon, uint defaultButton)
    {
        // Right-to-left layouts add the right-alignment and RTL-reading flags. These are ORed with
        // the button, icon and default-button values into one flag word.
        var rightToLeftExtraFlag =
            Layout.GetFlowDirection() == FlowDirection.RightToLeft ? C.MB_RIGHT | C.MB_RTLREADING : 0;
        _log.Debug($"calling MessageBox with extra flags: {rightToLeftExtraFlag:X}");
        var result = _user32NativeMethods.MessageBox(owner, text, _battlestarEnvironment.ApplicationNameWithSuffix,
            (uint)buttons | (uint)icon | defaultButton | rightToLeftExtraFlag);
        // Any code other than OK, Cancel or Yes maps to No.
        return result switch
        {
            C.IDOK => MessageBoxResult.OK,
            C.IDCANCEL => MessageBoxResult.Cancel,
            C.IDYES => MessageBoxResult.Yes,
            _ => MessageBoxResult.No,
        };
    }
}
