using System.Globalization;
using System.Windows;

namespace Google.Play.Games.WpfUtils.Localization;

public static class Layout
{
    /// <summary>
    /// RightToLeft when the current UI culture reads right to left, else LeftToRight.
    /// </summary>
    public static FlowDirection GetFlowDirection()
    {
        return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
            ? FlowDirection.RightToLeft
            : FlowDirection.LeftToRight;
    }
}
