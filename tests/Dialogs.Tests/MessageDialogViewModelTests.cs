using System.Collections.Generic;
using Google.Play.Games.Service.UI;
using Xunit;

namespace Dialogs.Tests;

public class MessageDialogViewModelTests
{
    [Fact]
    public void ShowsTheModelsContentAndFollowsItsTextChanges()
    {
        var model = new DialogModel
        {
            Header = "Update ready",
            Body = "Restart now?",
            PrimaryAction = "Restart",
            SecondaryAction = "Later",
        };
        var viewModel = new MessageDialogViewModel(model);

        Assert.Equal("Update ready", viewModel.Header);
        Assert.Equal("Restart now?", viewModel.Body);
        Assert.Equal("Restart", viewModel.PrimaryButton.Content);
        Assert.Equal("Later", viewModel.SecondaryButton?.Content);
        Assert.True(viewModel.HasSecondaryButton);

        model.Header = "Update installed";
        model.Body = "Restarted.";

        Assert.Equal("Update installed", viewModel.Header);
        Assert.Equal("Restarted.", viewModel.Body);
    }

    [Theory]
    [InlineData(null)]
    [InlineData(" ")]
    public void HidesTheSecondaryButtonWithoutALabel(string? label)
    {
        var viewModel = new MessageDialogViewModel(new DialogModel { PrimaryAction = "OK", SecondaryAction = label });

        Assert.False(viewModel.HasSecondaryButton);
    }
}
