using System.IO;
using Configuration;
using Xunit;

public class ConfigurationTests
{
    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void XmlSettingsKeepValuesAcrossSaveAndReload()
    {
        string file = Path.Combine(NewFolder(), "sub", "Settings.xml");
        XmlSettings settings = new XmlSettings(file);
        settings.SetString("Port", "COM3");
        settings.SetInt("Baud", 9600);
        settings.SetBool("AutoConnect", true);

        XmlSettings reloaded = new XmlSettings(file);
        Assert.Equal("COM3", reloaded.GetString("Port"));
        Assert.Equal(9600, reloaded.GetInt("Baud"));
        Assert.True(reloaded.GetBool("AutoConnect"));
        Assert.Equal(7, reloaded.GetInt("Missing", 7));

        // While saving is suspended a change stays in memory until Save writes it.
        reloaded.SuspendSave = true;
        reloaded.SetInt("Baud", 4800);
        Assert.Equal(9600, new XmlSettings(file).GetInt("Baud"));
        reloaded.Save();
        Assert.Equal(4800, new XmlSettings(file).GetInt("Baud"));
    }

    [Fact]
    public void StreamCipherEncryptsAndDecryptsWithTheKey()
    {
        StreamCipher cipher = new StreamCipher { Unicode = false, Key = "Key", InputText = "Plaintext" };
        Assert.True(cipher.TryTransform());
        Assert.Equal(new byte[] { 0xBB, 0xF3, 0x16, 0xE8, 0xD9, 0x40, 0xAF, 0x0A, 0xD3 }, System.Text.Encoding.GetEncoding(28591).GetBytes(cipher.OutputText));

        Assert.True(cipher.TryApplyTransform());
        Assert.Equal("Plaintext", cipher.InputText);
    }

    [Fact]
    public void InterpolationMovesTowardTheTargetByDistance()
    {
        Assert.Equal(new[] { 0.6f, 0f, 0f }, InterpolationMath.LerpTowards(0.5f, 2f, new[] { 1f, 0f, 0f }, new[] { 0f, 0f, 0f }));
        Assert.Equal(new[] { 0f, 0f, 0f }, InterpolationMath.LerpTowards(2f, 3f, new[] { 1f, 0f, 0f }, new[] { 0f, 0f, 0f }));
        Assert.Equal(0.333f, InterpolationMath.LerpTowards(0.1f, 0.5f, new[] { 1f, 0f, 0f }, new[] { 0f, 0f, 0f })[0], 5);
        Assert.Empty(InterpolationMath.LerpTowards(0.1f, 0.5f, new[] { 1f, 0f }, new[] { 0f, 0f, 0f }));
    }

    [Fact]
    public void FileHelpersWorkOnNamesPathsAndFolders()
    {
        char s = Path.DirectorySeparatorChar;
        Assert.Equal("..\\c\\d.txt", FileHelpers.GetRelativePath("r" + s + "a" + s + "b", "r" + s + "a" + s + "c" + s + "d.txt"));
        Assert.Equal("b" + s + "c.txt", FileHelpers.GetRelativePath("r" + s + "a", "r" + s + "a" + s + "b" + s + "c.txt"));
        // A parent folder, the base itself, and a sibling whose name starts with the base's.
        Assert.Equal("..\\..\\", FileHelpers.GetRelativePath("r" + s + "a" + s + "b" + s + "c", "r" + s + "a"));
        Assert.Equal("", FileHelpers.GetRelativePath("r" + s + "a", "r" + s + "a"));
        Assert.Equal("..\\bc\\d.txt", FileHelpers.GetRelativePath("r" + s + "a" + s + "b", "r" + s + "a" + s + "bc" + s + "d.txt"));
        Assert.Equal("1 KB", FileHelpers.FormatByteSize(1536));
        Assert.Equal("Item010", FileHelpers.IncrementNumericSuffix("Item009"));
        Assert.Equal("Item1", FileHelpers.IncrementNumericSuffix("Item"));
        Assert.True(FileHelpers.IsAlphanumericIdentifier("Data_01"));
        Assert.False(FileHelpers.IsAlphanumericIdentifier("Data-01"));
        Assert.True(FileHelpers.MatchesPattern("receiver 12AB"));
        Assert.False(FileHelpers.MatchesPattern("receiver one"));

        string source = NewFolder();
        Directory.CreateDirectory(Path.Combine(source, "inner"));
        File.WriteAllText(Path.Combine(source, "inner", "a.txt"), "same");
        string copy = Path.Combine(NewFolder(), "copy");
        Assert.True(FileHelpers.CopyDirectory(source, copy));
        FileInfo original = new FileInfo(Path.Combine(source, "inner", "a.txt"));
        FileInfo copied = new FileInfo(Path.Combine(copy, "inner", "a.txt"));
        Assert.True(FileHelpers.FilesAreEqual(original, copied));
        File.WriteAllText(copied.FullName, "diff");
        Assert.False(FileHelpers.FilesAreEqual(original, new FileInfo(copied.FullName)));

        // A subfolder that cannot be copied, here because a file stands in its place, fails the copy.
        string blocked = Path.Combine(NewFolder(), "copy");
        Directory.CreateDirectory(blocked);
        File.WriteAllText(Path.Combine(blocked, "inner"), "file");
        Assert.False(FileHelpers.CopyDirectory(source, blocked));
    }
}
