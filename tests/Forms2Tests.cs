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
        Assert.False(context.c6180bbe01353f2f03916477e5c837dac(out Point3 point));
        context.CheckPosition(52.1, 4.3, 12, null);
        Assert.True(context.c6180bbe01353f2f03916477e5c837dac(out point));
        Assert.Equal(52.1, point.X);
        Assert.Equal(5.0, context.cdc2b829af365a7cf028ce6936783fe5f);
        Assert.Equal(7.0, context.cb255f739d4b015f50b8611a74ed04770);

        context.UpdateSatellite(PrecisionClass.Level1, 5, true, 40, 120, 45);
        context.UpdateSatellite(PrecisionClass.Level1, 7, false, 10, 300, 20);
        context.UpdateSatellite(PrecisionClass.Level6, 70, true, 60, 30, 40);
        var counts = context.ce49b4c06f0101838a7b0b4b673602c53;
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 1 }, new[] { counts.c5ff6ed93a5c52ea698c51f0e87fe085b, counts.c11824f1911ebbb3c74ccd5cfb847a435, counts.c60d5441801f5d6405c743c82b6c8735f, counts.c8be7eb837c3c6c5d4f9ea2cf2983773c, counts.c580cdcd38392a4557d52b3bd848b367a, counts.cffb231a0d3c1b062f1bce37d73c90199 });
    }
}
