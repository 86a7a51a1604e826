using System.IO;
using Dialogs;
using Xunit;

public class UpdateTests
{
    [Fact]
    public void NoUpdateIsLaunchedWhenNoneIsWaiting()
    {
        string profile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Assert.False(UpdateManager.ConfirmAndLaunchUpdate("Dialogs", profile));
        Assert.True(Directory.Exists(Path.Combine(profile, "Update")));
    }
}
