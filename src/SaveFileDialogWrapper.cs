/*
 * Runs save-file prompts on the dispatcher thread through the Windows API Code Pack's
 * CommonSaveFileDialog and returns the chosen path or null. ShowDialog picks the owner: an
 * explicit parent window first, otherwise the supplied owner handle when it is the foreground
 * window, otherwise no owner at all.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Google.Hpe.Utils;
using Microsoft.WindowsAPICodePack.Dialogs;
using Google.Hpe.Utils.SystemNative;

namespace Google.Play.Games.Service.UI;

public class SaveFileDialogWrapper
{
    private readonly Dispatcher _dispatcher;
    private readonly IUser32NativeMethods _user32NativeMethods;

    public SaveFileDialogWrapper(Dispatcher dispatcher, IUser32NativeMethods user32NativeMethods)
    {
        _dispatcher = Require.NotNull(dispatcher);
        _user32NativeMethods = Require.NotNull(user32NativeMethods);
    }

    public Func<nint> GetWindowOwnerHandle { private get; set; }

    private CommonFileDialogResult ShowDialog(CommonSaveFileDialog saveFileDialog, Window parentWindow)
    {
        if (parentWindow is not null)
        {
            return saveFileDialog.ShowDialog(parentWindow);
        }

        var owner = GetWindowOwnerHandle?.Invoke() ?? IntPtr.Zero;
        // This uses the same foreground check as the message box wrapper. A missing handle, or one
        // that is no longer in front, shows the dialog without an owner.
        if (owner == IntPtr.Zero || owner != _user32NativeMethods.GetForegroundWindow())
        {
            return saveFileDialog.ShowDialog();
        }

        return saveFileDialog.ShowDialog(owner);
    }

    public async Task<string> ShowSaveFileDialogAsync(SaveFileDialogContext context) =>
        await _dispatcher.InvokeAsync(() =>
        {
            // The dialog is disposed inside the dispatcher callback, only after FileName has been
            // read.
            using var dialog = new CommonSaveFileDialog
            {
                DefaultFileName = context.FileName,
                OverwritePrompt = context.OverwritePrompt,
                DefaultDirectory = context.DefaultDirectory,
                AddToMostRecentlyUsedList = context.AddToMostRecentlyUsedList,
                DefaultExtension = context.DefaultExtension
            };
            var result = ShowDialog(dialog, context.ParentWindow);
            // Any result other than Ok, such as a cancelled prompt, gives null.
            return result == CommonFileDialogResult.Ok ? dialog.FileName : null;
        });
}
