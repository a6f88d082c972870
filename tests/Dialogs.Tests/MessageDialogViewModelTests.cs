/*
 * Checks that MessageDialogViewModel copies a DialogModel's text into its properties and buttons.
 * It also checks that later edits to the model are forwarded with change notifications until
 * Dispose, and that a missing or blank secondary label yields no button.
 */
using System.Collections.Generic;
using Google.Play.Games.Service.UI;
using Xunit;

namespace Dialogs.Tests;

public class MessageDialogViewModelTests
{
    [Fact]
    public void ShowsTheModelsContentAndFollowsItsTextChangesUntilDisposed()
    {
        var model = new DialogModel { Header = "Update ready", PrimaryAction = "Restart", SecondaryAction = "Later" };
        var viewModel = new MessageDialogViewModel(model);
        var changed = new List<string?>();
        viewModel.PropertyChanged += (_, args) => changed.Add(args.PropertyName);

        Assert.Equal("Update ready", viewModel.Header);
        Assert.Equal("Restart", viewModel.PrimaryButton.Content);
        Assert.Equal("Later", viewModel.SecondaryButton?.Content);
        Assert.True(viewModel.HasSecondaryButton);
        // Body was never set, so HasBody starts false.
        Assert.False(viewModel.HasBody);

        model.Header = "Update installed";
        model.Body = "Restart now?";

        Assert.Equal("Update installed", viewModel.Header);
        Assert.Equal("Restart now?", viewModel.Body);
        Assert.True(viewModel.HasBody);
        // Each edit raises the text property and then its Has flag, in the order of the
        // assignments above; HasHeader is raised even though its value stays true.
        Assert.Equal(new[] { "Header", "HasHeader", "Body", "HasBody" }, changed);

        viewModel.Dispose();
        model.Body = "Restarted.";

        // After Dispose, edits to the model no longer reach the view model, so Body keeps the last
        // value that was forwarded.
        Assert.Equal("Restart now?", viewModel.Body);
    }

    /// <summary>
    /// A null label and a label that is only a space both count as having no label.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData(" ")]
    public void HidesTheSecondaryButtonWithoutALabel(string? label)
    {
        var viewModel = new MessageDialogViewModel(new DialogModel { PrimaryAction = "OK", SecondaryAction = label });

        Assert.False(viewModel.HasSecondaryButton);
    }
}
