using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Google.Play.Games.Logging;

/// <summary>
/// Writes the logger's name, the level and the message to the .NET trace output.
/// </summary>
public class Logger
{
    private readonly string _name;

    private Logger(string name)
    {
        _name = name;
    }

    /// <summary>
    /// Names the logger after the type whose method, usually a static field initializer, calls it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Logger ForEnclosingType()
    {
        var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
        return new Logger(type?.FullName ?? nameof(Logger));
    }

    public void Debug(string message) => Write("DEBUG", message);

    public void Info(string message) => Write("INFO", message);

    public void Warn(string message) => Write("WARN", message);

    private void Write(string level, string message)
    {
        Trace.WriteLine($"{level} {_name}: {message}");
    }
}
