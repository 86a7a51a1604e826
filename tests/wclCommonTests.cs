using System;
using System.Collections.Generic;
using System.Reflection;
using wclCommon;
using Xunit;

public class wclCommonTests
{
    // A message posted to the monitor's receiver reaches OnPowerStateChanged as its power state;
    // other messages are ignored.
    [Fact]
    public void PowerMonitorTurnsPostedPowerMessagesIntoStates()
    {
        var monitor = new wclPowerEventsMonitor();
        var states = new List<wclPowerState>();
        monitor.OnPowerStateChanged += (sender, state) => states.Add(state);
        var receiver = (wclMessageReceiver)typeof(wclPowerEventsMonitor)
            .GetField("FReceiver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);

        receiver.Post(new wclPowerStateChangeMessage(4), false); // PBT_APMSUSPEND
        receiver.Post(new wclPowerStateChangeMessage(10), false); // PBT_POWERSTATUSCHANGE: not mapped
        receiver.Post(new wclHardwareChangeMessage(Guid.NewGuid(), Guid.NewGuid(), "USB\\X", true), false);

        Assert.Equal(new List<wclPowerState> { wclPowerState.psSuspend, wclPowerState.psUnknown }, states);
    }
}
