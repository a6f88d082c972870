/*
 * Holds a dialog's text and button labels. Header and Body notify listeners on change, while the
 * action labels and titlebar flag are fixed at initialization.
 */
using System.ComponentModel;

namespace Google.Play.Games.Service.UI;

public class DialogModel : INotifyPropertyChanged
{
    private string _header;
    private string _body;

    public string Header
    {
        get => _header;
        // The event is raised on every assignment, even when the value is unchanged, so each set
        // notifies listeners.
        set { _header = value; OnPropertyChanged(); }
    }

    public string Body
    {
        get => _body;
        set { _body = value; OnPropertyChanged(); }
    }

    public string? PrimaryAction { get; init; }

    public string? SecondaryAction { get; init; }

    public bool HasTitlebar { get; init; }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? name = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
