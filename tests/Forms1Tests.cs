using System.Collections.Generic;
using System.Linq;
using Dialogs;
using Xunit;

/// <summary>
/// What the profile wizard and the profile picker rest on and can reach without the program's
/// pools: the store of their lists. The forms themselves read the pools in their constructors
/// (BaseForm), so they are not built here; the file manager's sort choices are tested with the
/// file records (ControlRecordsTests).
/// </summary>
public class Forms1Tests
{
    [Fact]
    public void StoreKeepsEachLayoutsEntriesAndTheProfiles()
    {
        // The wizard saves the entries chosen from a layout under its name and reads them back
        // when the layout is chosen again; a list handed out is not the one kept.
        List<NameBundle> entries = new List<NameBundle> { new NameBundle { Key = "MOUNT1" }, new NameBundle { Key = "MOUNT2" } };
        IItemStore.SaveRecords("Caster A", entries);
        entries.Clear();
        IItemStore.Parse("Caster A", out List<NameBundle> read);
        Assert.Equal(new[] { "MOUNT1", "MOUNT2" }, read.Select(entry => entry.Key));
        read.Clear();
        IItemStore.Parse("Caster A", out read);
        Assert.Equal(2, read.Count);
        IItemStore.Parse("Caster B", out read);
        Assert.Empty(read);

        // The profile picker saves what is left after a removal; that is what is loaded next.
        IItemStore store = new IItemStore();
        LabelPanel rover = new LabelPanel { Title = "Rover" };
        List<LabelPanel> profiles = new List<LabelPanel> { rover, new LabelPanel { Title = "Base" } };
        store.Save(profiles);
        profiles.RemoveAt(1);
        store.Save(profiles);
        store.Load(out List<LabelPanel> loaded);
        Assert.Equal(new[] { rover }, loaded);
        Assert.NotSame(profiles, loaded);
    }
}
