using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dialogs;
using Xunit;

/// <summary>
/// What the file manager, the profile wizard and the profile picker rest on and can reach without
/// the program's pools: the file manager's sort choices and the store of the wizard's and the
/// picker's lists. The forms themselves read the pools in their constructors (BaseForm), so they
/// are not built here.
/// </summary>
public class Forms1Tests
{
    private static string[] Sorted(DeviceState order)
    {
        ArrayList files = new ArrayList
        {
            new FileEntry("B.JPG", "300", "2020-01-02 10:00:00"),
            new FileEntry("A.NRW", "100", "2020-01-03 10:00:00"),
            new FileEntry("C.JPG", "200", "2020-01-01 10:00:00"),
        };
        files.Sort(new FileSortComparer(order));
        return files.Cast<FileEntry>().Select(file => file.FileName).ToArray();
    }

    [Fact]
    public void FileManagerSortChoicesOrderTheFiles()
    {
        Assert.Equal(new[] { "A.NRW", "B.JPG", "C.JPG" }, Sorted(DeviceState.Original));
        Assert.Equal(new[] { "A.NRW", "B.JPG", "C.JPG" }, Sorted(DeviceState.DateDescending));
        Assert.Equal(new[] { "C.JPG", "B.JPG", "A.NRW" }, Sorted(DeviceState.DateAscending));
        Assert.Equal(new[] { "B.JPG", "C.JPG", "A.NRW" }, Sorted(DeviceState.FileSizeDescending));
        Assert.Equal(new[] { "A.NRW", "C.JPG", "B.JPG" }, Sorted(DeviceState.FileSizeAscending));
    }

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
