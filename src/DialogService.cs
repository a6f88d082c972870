/*
 * Gates every dialog request behind the Enabled flag and passes enabled requests to three helpers
 * built in the constructor from the same dispatcher. Themed dialogs go to the message dialog
 * service, save-file prompts to the save-file wrapper, and OK or yes/no prompts to the message box
 * wrapper. When disabled, each method answers at once with a neutral result and shows nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Google.Hpe.Service.Theme.API;
using Google.Hpe.Utils;
using Google.Hpe.Utils.SystemNative;
using Google.Play.Games.DIUtils;
using Google.Play.Games.Service.BattlestarEnvironment.API;

namespace Google.Play.Games.Service.UI;

public class DialogService : IDialogService
{
    private readonly MessageBoxWrapper _messageBoxWrapper;
    private readonly MessageDialogService _messageDialogService;
    private readonly SaveFileDialogWrapper _saveFileDialogWrapper;
    private readonly IResolvable<IThemeResources> _themeResourcesResolvable;
    private IThemeResources _themeResources;

    public DialogService(
        Dispatcher dispatcher,
        IBattlestarEnvironment battlestarEnvironment,
        IResolvable<IThemeResources> themeResourcesResolvable,
        IUser32NativeMethods user32NativeMethods)
    {
        _messageBoxWrapper = new MessageBoxWrapper(dispatcher, battlestarEnvironment, user32NativeMethods);
        _messageDialogService = new MessageDialogService(dispatcher, battlestarEnvironment);
        _saveFileDialogWrapper = new SaveFileDialogWrapper(dispatcher, user32NativeMethods);
        _themeResourcesResolvable = Require.NotNull(themeResourcesResolvable);
    }

    public bool Enabled { get; set; } = true;

    /// <summary>
    /// The owner callback is write-only. It reaches the message box and save-file wrappers only,
    /// not the themed dialog path, which picks its owner another way.
    /// </summary>
    public Func<nint> GetWindowOwnerHandle
    {
        set
        {
            _messageBoxWrapper.GetWindowOwnerHandle = value;
            _saveFileDialogWrapper.GetWindowOwnerHandle = value;
        }
    }

    public Task<DialogOutcome> ShowThemedDialogAsync(DialogModel model, CancellationToken token)
    {
        // When disabled, this answers Cancelled before anything reaches the dispatcher.
        if (!Enabled)
        {
            return Task.FromResult(DialogOutcome.Cancelled);
        }

        _themeResources ??= _themeResourcesResolvable.Resolve();

        return _messageDialogService.ShowDialogAsync(model, token);
    }

    public Task<string> ShowSaveFileDialogAsync(SaveFileDialogContext context)
    {
        if (!Enabled)
        {
            // Null is also what the wrapper returns when the user does not confirm a file, so
            // callers see the same result.
            return Task.FromResult((string)null);
        }

        return _saveFileDialogWrapper.ShowSaveFileDialogAsync(context);
    }

    public void ShowOkDialogSync(string text, MessageBoxImage icon)
    {
        // When disabled, this does nothing and returns at once, so the caller is not blocked.
        if (Enabled)
        {
            _messageBoxWrapper.ShowOkDialogSync(text, icon);
        }
    }

    public Task ShowOkDialogAsync(string text, MessageBoxImage icon)
    {
        return Enabled ? _messageBoxWrapper.ShowOkDialogAsync(text, icon) : Task.CompletedTask;
    }

    /// <summary>
    /// Answers false at once when disabled.
    /// </summary>
    public Task<bool> ShowYesNoDialogAsync(string text, MessageBoxImage icon, bool isYesDefault)
    {
        return Enabled ? _messageBoxWrapper.ShowYesNoDialogAsync(text, icon, isYesDefault) : Task.FromResult(false);
    }
}
