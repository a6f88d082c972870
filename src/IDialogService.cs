using System;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.Service.UI;

/// <summary>
/// Cancelled also covers disabled dialogs, windows closed without a button, and cancelled tokens.
/// </summary>
public enum DialogOutcome
{
    Primary,
    Secondary,
    Cancelled,
}

public interface IDialogService
{
    Func<nint> GetWindowOwnerHandle { set; }

    bool Enabled { get; set; }

    Task<DialogOutcome> ShowThemedDialogAsync(DialogModel model, CancellationToken token);

    Task<string> ShowSaveFileDialogAsync(SaveFileDialogContext dialogContext);
}
