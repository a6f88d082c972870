using System.Drawing;

namespace Google.Play.Games.Service.BattlestarEnvironment.API;

/// <summary>
/// What the dialogs show of the application. The library's caller hands it in.
/// </summary>
public interface IBattlestarEnvironment
{
    Icon? AppIcon { get; }

    string ApplicationName { get; }

    string ApplicationNameWithSuffix { get; }
}
