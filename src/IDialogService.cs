/*
 * Declares the dialog operations the UI layer exposes, and the three outcomes of a themed dialog:
 * its primary action, its secondary action, or neither.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Google.Play.Games.Service.UI;

public enum DialogOutcome
{
    Primary,
    Secondary,
    /// <summary>
    /// This also covers a dialog that was closed or cancelled.
    /// </summary>
    Cancelled,
}

public interface IDialogService
{
    Func<nint> GetWindowOwnerHandle { set; }

    bool Enabled { get; set; }

    Task<DialogOutcome> ShowThemedDialogAsync(DialogModel model, CancellationToken token);

    Task<string> ShowSaveFileDialogAsync(SaveFileDialogContext dialogContext);

    void ShowOkDialogSync(string text, MessageBoxImage icon);

    Task ShowOkDialogAsync(string text, MessageBoxImage icon);

    Task<bool> ShowYesNoDialogAsync(string text, MessageBoxImage icon, bool isYesDefault);
}
