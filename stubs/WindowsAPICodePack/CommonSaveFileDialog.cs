// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs), which NuGet does not
// serve here: only the members that SaveFileDialogWrapper calls, handing the work to the save-file
// dialog of Windows Forms.
using System;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs;

public enum CommonFileDialogResult
{
    Ok,
    Cancel,
}

public class CommonSaveFileDialog : IDisposable
{
    private readonly Forms.SaveFileDialog _dialog = new();

    public string DefaultFileName { get; set; }

    public string DefaultDirectory { get; set; }

    /// <summary>
    /// Appended, without a dot, to a chosen name that has no extension.
    /// </summary>
    public string DefaultExtension { get; set; }

    public bool OverwritePrompt { get; set; }

    public bool AddToMostRecentlyUsedList { get; set; }

    /// <summary>
    /// The chosen path, once ShowDialog has answered Ok.
    /// </summary>
    public string FileName => _dialog.FileName;

    public CommonFileDialogResult ShowDialog() => Show(null);

    public CommonFileDialogResult ShowDialog(Window window) =>
        ShowDialog(new WindowInteropHelper(window).Handle);

    public CommonFileDialogResult ShowDialog(IntPtr owner) => Show(new OwnerHandle(owner));

    private CommonFileDialogResult Show(Forms.IWin32Window? owner)
    {
        _dialog.FileName = DefaultFileName;
        _dialog.InitialDirectory = DefaultDirectory;
        _dialog.DefaultExt = DefaultExtension;
        _dialog.OverwritePrompt = OverwritePrompt;
        _dialog.AddToRecent = AddToMostRecentlyUsedList;
        var result = owner is null ? _dialog.ShowDialog() : _dialog.ShowDialog(owner);
        return result == Forms.DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
    }

    public void Dispose() => _dialog.Dispose();

    private sealed record OwnerHandle(IntPtr Handle) : Forms.IWin32Window;
}
