namespace Google.Hpe.Service.Theme.API;

/// <summary>
/// The application's theme. The library's caller hands it in; the dialogs read no member of it.
/// </summary>
public interface IThemeResources
{
}
