using System.Threading;
using System.Threading.Tasks;
using System.Windows.Interop;
using Google.Hpe.Utils;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using Google.Play.Games.Service.BattlestarEnvironment.API;

namespace Google.Play.Games.Service.UI;

public class MessageDialogService
{
    private readonly Dispatcher _dispatcher;
    private readonly IBattlestarEnvironment _battlestarEnvironment;

    public MessageDialogService(Dispatcher dispatcher, IBattlestarEnvironment battlestarEnvironment)
    {
        _battlestarEnvironment = battlestarEnvironment;
        _dispatcher = Require.NotNull(dispatcher);
    }

    /// <summary>
    /// Runs on the dispatcher thread. The returned task completes only after the modal window
    /// closes.
    /// </summary>
    public async Task<DialogOutcome> ShowDialogAsync(DialogModel model, CancellationToken token)
    {
        return await _dispatcher.InvokeAsync(() => ShowMessageDialog(model, token));
    }

    private DialogOutcome ShowMessageDialog(DialogModel model, CancellationToken token)
    {
        // A token cancelled before the dialog is shown answers Cancelled without showing it.
        if (token.IsCancellationRequested)
        {
            return DialogOutcome.Cancelled;
        }

        var appIcon = _battlestarEnvironment.AppIcon;
        // Disposed once the modal window has closed, so the model lets go of the view model.
        using var viewModel = new MessageDialogViewModel(model)
        {
            AppIcon = appIcon != null
                ? System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                    appIcon.Handle, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions())
                : null,
            Title = _battlestarEnvironment.ApplicationNameWithSuffix,
            ApplicationName = _battlestarEnvironment.ApplicationName
        };
        var window = new MessageDialogWindow(viewModel);
        // Ownership is best effort. If no emulator window is found, Topmost keeps the dialog
        // visible.
        WindowUtils.TrySetEmulatorWindowAsOwner(window);
        // Cancellation closes the window from the dispatcher. The registration is disposed once the
        // window has closed; the callback only queues Close, so that disposal, which waits for a
        // running callback, cannot deadlock with it.
        using var registration = token.Register(() =>
        {
            _dispatcher.InvokeAsync(window.Close);
        });
        window.Topmost = true;
        // A false result is Secondary only when the secondary button closed the window and the token
        // was not cancelled. Closing the window by other means also gives false, which is Cancelled.
        return window.ShowDialog() switch
        {
            true => DialogOutcome.Primary,
            false => token.IsCancellationRequested || !window.SecondaryChosen
                ? DialogOutcome.Cancelled
                : DialogOutcome.Secondary,
            null => DialogOutcome.Cancelled,
        };
    }
}
