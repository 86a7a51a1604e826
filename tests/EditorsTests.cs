using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Xunit;

/// <summary>
/// The custom editors of 009 at work in their controls: text typed in a unit becomes the stored
/// value when the editor is validated, and the stored value is shown in the unit.
/// </summary>
public class EditorsTests
{
    private static double Radians(double degrees) => degrees * Math.PI / 180.0;

    private static void Type(TextEdit edit, string text)
    {
        edit.Text = text;
        edit.DoValidate();
    }

    [Fact]
    public void AngleEditReadsAndShowsDegreesAndDms()
    {
        AngleEditControl edit = new AngleEditControl();
        edit.Properties.Precision = 2;
        Type(edit, "45 30");
        Assert.Equal(Radians(45.5), (double)edit.EditValue, 12);
        Assert.Equal("45.50°", edit.Text);

        edit.Properties.Unit = AngleUnit.Dms;
        edit.Properties.UseSymbol = true;
        edit.EditValue = Radians(45 + 30 / 60.0 + 45.5 / 3600.0);
        Assert.Equal("45°30'45.50\"", edit.Text);
        edit.EditValue = Radians(45 + 59 / 60.0 + 59.999 / 3600.0);
        Assert.Equal("46°00'00.00\"", edit.Text);
        // Full-width digits and signs typed in DMS are read as their half-width forms.
        Type(edit, "１２°３０'");
        Assert.Equal("12°30'00.00\"", edit.Text);
    }

    [Fact]
    public void AngleEditBranches()
    {
        AngleEditControl edit = new AngleEditControl();
        edit.Properties.Precision = 1;
        edit.Properties.Mode = AngleMode.Azimuth;
        edit.EditValue = Radians(-90);
        Assert.Equal("90.0°", edit.Text);
        Type(edit, "-90");
        Assert.Equal("270.0°", edit.Text);
        // An azimuth is wrapped by one turn of the shown unit.
        edit.Properties.Unit = AngleUnit.Grads;
        edit.EditValue = Radians(45);
        Assert.Equal("350.0g", edit.Text);
        // A printed azimuth is the one the editor shows.
        Assert.Equal("350.0", ((TextBrick)edit.Properties.GetBrick(new PrintCellHelperInfo { EditValue = edit.EditValue })).Text);

        // A trailing N reads degrees whatever the unit; grads are read in grads.
        edit.Properties.Mode = AngleMode.Normal;
        edit.Properties.Unit = AngleUnit.Grads;
        Type(edit, "45n");
        Assert.Equal("50.0g", edit.Text);
        Type(edit, "100g");
        Assert.Equal(Radians(90), (double)edit.EditValue, 12);

        Type(edit, "abc");
        Assert.True(double.IsNaN((double)edit.EditValue));

        double reported = 0;
        edit.Properties.ValueChanged += value => reported = value;
        edit.Text = "200";
        Assert.Equal(Math.PI, reported, 12);
    }

    [Fact]
    public void LatLonEditShowsCoordinatesInDegreesAndMinutes()
    {
        using (Form form = new Form())
        {
            FileBinding edit = new FileBinding();
            form.Controls.Add(edit);
            form.Show();
            Type(edit, "45 30.5");
            Assert.Equal(Radians(45 + 30.5 / 60), (double)edit.EditValue, 12);
            Assert.Equal("45 30.500", edit.Text);
            edit.Focus();
            Application.DoEvents();
            Assert.Equal("45 30.500", edit.Text);

            TextBrick brick = (TextBrick)edit.Properties.GetBrick(new PrintCellHelperInfo { EditValue = edit.EditValue });
            Assert.Equal("45°30.500'N", brick.Text);
            Assert.Equal((double)edit.EditValue, (double)brick.TextValue, 12);
        }
    }

    [Fact]
    public void SlopeButtonEditReadsAndShowsSlopes()
    {
        SlopeButtonEditControl edit = new SlopeButtonEditControl();
        edit.Properties.DecimalPlaces = 2;
        double reported = 0;
        edit.Properties.ValueChanged += value => reported = value;
        edit.Text = "1.5";
        Assert.Equal(1.5, reported);
        edit.DoValidate();
        Assert.Equal(1.5, (double)edit.EditValue);
        Assert.Equal("1.50", edit.Text);

        edit.Properties.AngleUnit = AngleUnit.Zénith;
        Type(edit, "30°");
        Assert.Equal(30.0, (double)edit.EditValue, 12);
        Assert.Equal("30.00°", edit.Text);
    }

    private class KeyedVolumeEdit : VolumeEditControl
    {
        public void Press(Keys key) => OnKeyDown(new KeyEventArgs(key));
    }

    [Fact]
    public void VolumeEditReadsShowsAndClears()
    {
        KeyedVolumeEdit edit = new KeyedVolumeEdit();
        edit.Properties.Precision = 2;
        edit.EditValue = 12.345;
        Assert.Equal("12.35 m³", edit.Text);
        double reported = 0;
        edit.Properties.ValueChanged += value => reported = value;
        edit.Text = "7.5";
        Assert.Equal(7.5, reported);
        edit.DoValidate();
        Assert.Equal(7.5, edit.EditValue);
        Assert.Equal("7.50 m³", edit.Text);

        // Empty text is refused while empty input is not allowed; Delete clears once it is.
        edit.Text = "";
        Assert.Equal(7.5, edit.EditValue);
        edit.Press(Keys.Delete);
        Assert.Equal(7.5, edit.EditValue);
        edit.Properties.AllowEmptyInput = true;
        edit.Press(Keys.Delete);
        Assert.Null(edit.EditValue);
    }

    [Fact]
    public void VolumeEditHandsOnNaNForTextThatIsNoNumber()
    {
        VolumeEditControl edit = new VolumeEditControl();
        edit.Properties.Precision = 1;
        double reported = 0;
        edit.Properties.ValueChanged += value => reported = value;
        edit.Text = "1,2,3";
        Assert.True(double.IsNaN(reported));
        Type(edit, "2.5");
        Assert.Equal(2.5, reported, 12);
        Assert.Equal(2.5, (double)edit.EditValue, 12);
    }

    [Fact]
    public void LookUpValueEditShowsOnlyTheDisplayColumn()
    {
        LookUpValueEditControl edit = new LookUpValueEditControl();
        edit.Properties.ValueMember = "Id";
        edit.Properties.DisplayMember = "Name";
        edit.CreateControl();
        edit.Properties.BindColumnFields();
        var columns = edit.Properties.View.Columns;
        Assert.Equal(2, columns.Count);
        Assert.Equal(new[] { "Id", "Name" }, new[] { columns[0].FieldName, columns[1].FieldName });
        Assert.False(columns[0].Visible);
        Assert.True(columns[1].Visible);
        Assert.Equal(250, columns[1].Width);
        Assert.False(edit.Properties.View.OptionsView.ShowColumnHeaders);
    }

    [Fact]
    public void SwitchButtonIsPaintedCentredWithWhiteText()
    {
        SwitchButtonEditControl edit = new SwitchButtonEditControl { Size = new Size(120, 24), BackColor = Color.Black, IsOn = true };
        edit.Properties.OnText = "III";
        using (Bitmap bitmap = new Bitmap(120, 24))
        {
            edit.DrawToBitmap(bitmap, new Rectangle(0, 0, 120, 24));
            // The switch is 48 wide in the middle; its left half holds the text when on.
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 12).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), bitmap.GetPixel(60, 12).ToArgb());
            bool white = false;
            for (int x = 36; x < 60; x++)
                for (int y = 0; y < 24; y++)
                    white |= bitmap.GetPixel(x, y).GetBrightness() > 0.9f;
            Assert.True(white);
        }
    }
}

/// <summary>
/// The small records of 009: a device's file list sorted six ways, name entries copied, and the
/// fixed "." number format.
/// </summary>
public class ControlRecordsTests
{
    [Fact]
    public void FileSortComparerSortsByNameSizeAndDate()
    {
        FileEntry a = new FileEntry("b.jpg", "300", "2021-03-01 10:00");
        FileEntry b = new FileEntry("a.jpg", "20", "2021-03-02 09:00");
        FileEntry c = new FileEntry("c.jpg", "1000", "2020-12-31 23:59");
        Func<DeviceState, object[]> sorted = order =>
        {
            ArrayList files = new ArrayList { a, b, c };
            files.Sort(new FileSortComparer(order));
            return files.ToArray();
        };
        // The file manager's sort choices, and the name order it does not offer.
        Assert.Equal(new object[] { b, a, c }, sorted(DeviceState.Original));
        Assert.Equal(new object[] { c, a, b }, sorted(DeviceState.Initializing));
        Assert.Equal(new object[] { b, a, c }, sorted(DeviceState.FileSizeAscending));
        Assert.Equal(new object[] { c, a, b }, sorted(DeviceState.FileSizeDescending));
        Assert.Equal(new object[] { c, a, b }, sorted(DeviceState.DateAscending));
        Assert.Equal(new object[] { b, a, c }, sorted(DeviceState.DateDescending));
        Assert.Equal(0, new FileSortComparer((DeviceState)99).Compare(a, b));
        // A file above 2 GB still has a size to compare.
        Assert.Equal(1, new FileSortComparer(DeviceState.FileSizeAscending).Compare(new FileEntry("d.jpg", "3000000000", ""), c));
    }

    [Fact]
    public void NameBundleCopiesAreIndependent()
    {
        NameBundle entry = new NameBundle { Key = "k", First = "f", Middle = "m", Last = "l", Suffix = "s" };
        NameBundle copy = entry.DeepCopy();
        copy.First = "other";
        Assert.Equal(new[] { "k", "f", "m", "l", "s" }, new[] { entry.Key, entry.First, entry.Middle, entry.Last, entry.Suffix });
        NameBundle target = new NameBundle();
        target.CopyFrom(entry);
        Assert.Equal(new[] { "k", "f", "m", "l", "s" }, new[] { target.Key, target.First, target.Middle, target.Last, target.Suffix });
        target.Reset();
        Assert.Equal("", target.Key + target.First + target.Middle + target.Last + target.Suffix);
    }

    [Fact]
    public void NumberFormatSettingsUseAPointForDecimals()
    {
        NumberFormatSettings settings = new NumberFormatSettings();
        Assert.Equal("1234.50", 1234.5.ToString("F2", settings.NumberFormat));
        Assert.Equal(0.25, double.Parse("0.25", settings.NumberFormat));
    }
}
