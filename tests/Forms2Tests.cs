using Dialogs;
using Xunit;

public class Forms2Tests
{
    // The live status tree (PageTreePanel) shows the fix's horizontal error from the latitude and
    // longitude errors, its vertical error, and the satellites in view of each system.
    [Fact]
    public void StatusTreeReadsTheFixErrorsAndTheSatellitesOfEachSystem()
    {
        var context = new ChannelContext { LatitudeError = 3, LongitudeError = 4, AltitudeError = 7 };
        Assert.False(context.TryGetPosition(out Point3 point));
        context.CheckPosition(52.1, 4.3, 12, null);
        Assert.True(context.TryGetPosition(out point));
        Assert.Equal(52.1, point.X);
        Assert.Equal(5.0, context.HorizontalError);
        Assert.Equal(7.0, context.AltitudeError);

        context.UpdateSatellite(PrecisionClass.Level1, 5, true, 40, 120, 45);
        context.UpdateSatellite(PrecisionClass.Level1, 7, false, 10, 300, 20);
        context.UpdateSatellite(PrecisionClass.Level6, 70, true, 60, 30, 40);
        var counts = context.CountsBySystem;
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 1 }, new[] { counts.Level1Count, counts.Level2Count, counts.Level3Count, counts.Level4Count, counts.Level5Count, counts.Level6Count });
    }
}
