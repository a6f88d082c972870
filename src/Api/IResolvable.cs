namespace Google.Play.Games.DIUtils;

/// <summary>
/// Gives a value only when it is first needed. The library's caller hands it in.
/// </summary>
public interface IResolvable<out T>
{
    T Resolve();
}
