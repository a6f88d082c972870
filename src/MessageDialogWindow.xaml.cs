using System.Windows;
using System.Windows.Input;
using Google.Hpe.Utils;

namespace Google.Play.Games.Service.UI;

public partial class MessageDialogWindow
{
    internal MessageDialogWindow(MessageDialogViewModel viewModel)
    {
        InitializeComponent();
        DataContext = Require.NotNull(viewModel);
    }

    /// <summary>
    /// True once the secondary button has closed the window.
    /// </summary>
    internal bool SecondaryChosen { get; private set; }

    /// <summary>
    /// Setting DialogResult closes the modal window. True maps to Primary; false maps to Secondary
    /// only with SecondaryChosen.
    /// </summary>
    internal void OnPrimaryButtonClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }

    internal void OnSecondaryButtonClick(object sender, RoutedEventArgs e)
    {
        SecondaryChosen = true;
        DialogResult = false;
    }

    /// <summary>
    /// With the titlebar hidden, dragging the border with the left button is the only way to move
    /// the window.
    /// </summary>
    private void Border_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton == MouseButton.Left)
        {
            DragMove();
        }
    }
}
