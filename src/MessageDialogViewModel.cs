using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Google.Hpe.Utils;
using Google.Play.Games.WpfUtils.ViewModels;

namespace Google.Play.Games.Service.UI;

/// <summary>
/// Copies the model's text and then follows the model's Header and Body changes until it is
/// disposed, which unsubscribes it from the model.
/// </summary>
internal class MessageDialogViewModel : BindableBase, IDisposable
{
    private readonly DialogModel _model;
    private string _header;
    private string _body;

    public MessageDialogViewModel(DialogModel model)
    {
        _model = Require.NotNull(model);
        _header = model.Header;
        _body = model.Body;
        PrimaryButton = new MessageDialogButton { Content = model.PrimaryAction };
        SecondaryButton = new MessageDialogButton { Content = model.SecondaryAction };
        HasTitlebar = model.HasTitlebar;
        model.PropertyChanged += OnPropertyChanged;
    }

    public BitmapSource? AppIcon { get; init; }

    public string? Title { get; init; }

    public string? Header
    {
        get => _header;
        private set
        {
            if (SetProperty(ref _header, value))
            {
                RaisePropertyChanged(nameof(HasHeader));
            }
        }
    }

    /// <summary>
    /// HasHeader and HasBody hide the text block when its text is null or whitespace. Their change
    /// is raised with their text's.
    /// </summary>
    public bool HasHeader => !string.IsNullOrWhiteSpace(Header);

    public string? Body
    {
        get => _body;
        private set
        {
            if (SetProperty(ref _body, value))
            {
                RaisePropertyChanged(nameof(HasBody));
            }
        }
    }

    public bool HasBody => !string.IsNullOrWhiteSpace(Body);

    public MessageDialogButton PrimaryButton { get; }

    public MessageDialogButton? SecondaryButton { get; }

    public bool HasSecondaryButton => !string.IsNullOrWhiteSpace(SecondaryButton?.Content);

    public bool HasTitlebar { get; }

    public string? ApplicationName { get; init; }

    public void Dispose()
    {
        _model.PropertyChanged -= OnPropertyChanged;
    }

    /// <summary>
    /// Only Header and Body are mirrored. Other property names are ignored.
    /// </summary>
    private void OnPropertyChanged(object? sender, PropertyChangedEventArgs args)
    {
        switch (args.PropertyName)
        {
            case nameof(DialogModel.Header):
                Header = _model.Header;
                break;
            case nameof(DialogModel.Body):
                Body = _model.Body;
                break;
        }
    }
}
