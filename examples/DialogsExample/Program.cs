/*
 * Runs a windowless WPF application whose Startup handler awaits the three dialogs one after
 * another on the dispatcher thread, and the application stays alive only until that handler calls
 * Shutdown. The service is given the application's dispatcher, the two nested classes below and
 * the shared native-method instance.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows;
using Google.Hpe.Service.Theme.API;
using Google.Hpe.Utils.SystemNative;
using Google.Play.Games.DIUtils;
using Google.Play.Games.Service.BattlestarEnvironment.API;
using Google.Play.Games.Service.UI;

namespace DialogsExample;

/// <summary>
/// Does the library's caller's part: builds a DialogService on an application's dispatcher, shows a
/// themed dialog, a Yes/No message box and a save-file dialog, writes each outcome and shuts down.
/// </summary>
public static class Program
{
    /// <summary>
    /// WPF needs its UI thread to be a single-threaded apartment, and Main becomes that thread.
    /// </summary>
    [STAThread]
    public static void Main()
    {
        // With this mode, closing any window that a dialog opens does not end Run; only the
        // Shutdown call below does.
        var app = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        // The async handler returns at its first await, and Run keeps pumping messages, so each
        // continuation resumes on the dispatcher thread.
        app.Startup += async (_, _) =>
        {
            IDialogService dialogService = new DialogService(
                app.Dispatcher, new ExampleEnvironment(), new ExampleTheme(), User32NativeMethodsImpl.Instance);

            var outcome = await dialogService.ShowThemedDialogAsync(
                new DialogModel
                {
                    Header = "Update ready",
                    Body = "Restart now to finish the update?",
                    PrimaryAction = "Restart",
                    SecondaryAction = "Later",
                    HasTitlebar = true,
                },
                CancellationToken.None);
            Console.WriteLine($"Themed dialog: {outcome}");

            var yes = await dialogService.ShowYesNoDialogAsync("Keep the logs?", MessageBoxImage.Question, isYesDefault: true);
            Console.WriteLine($"Yes/No message box: {(yes ? "Yes" : "No")}");

            var path = await dialogService.ShowSaveFileDialogAsync(new SaveFileDialogContext(
                "logs.txt", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "txt"));
            // A null path from the service prints as "(none)".
            Console.WriteLine($"Save-file dialog: {path ?? "(none)"}");

            // Without this call, Run would never return, because of the shutdown mode chosen
            // above.
            app.Shutdown();
        };
        app.Run();
    }

    private sealed class ExampleEnvironment : IBattlestarEnvironment
    {
        /// <summary>
        /// SystemIcons.Application is the stock Windows application icon.
        /// </summary>
        public Icon? AppIcon => SystemIcons.Application;

        public string ApplicationName => "Dialogs example";

        public string ApplicationNameWithSuffix => "Dialogs example (beta)";
    }

    private sealed class ExampleTheme : IThemeResources, IResolvable<IThemeResources>
    {
        /// <summary>
        /// Returns the same instance, so the object is both the theme and its own resolver.
        /// </summary>
        public IThemeResources Resolve() => this;
    }
}
