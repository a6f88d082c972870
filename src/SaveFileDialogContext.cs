/*
 * Carries the settings for one save-file prompt. Only the name, directory and extension are
 * required.
 */
using System.Windows;

namespace Google.Play.Games.Service.UI;

public record SaveFileDialogContext(
    string FileName,
    string DefaultDirectory,
    string DefaultExtension,
    bool AddToMostRecentlyUsedList = false,
    bool OverwritePrompt = false,
    Window ParentWindow = null);
