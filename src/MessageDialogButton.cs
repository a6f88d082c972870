/*
 * Holds the label of one button in the themed message dialog.
 */
namespace Google.Play.Games.Service.UI;

public class MessageDialogButton
{
    public string? Content { get; init; }
}
