// Stand-in for the DevExpress repository items (not served here): the settings of an editor and the
// conversions between its edit value and its texts, which custom editors override; the editor
// control calls them when it shows or takes a value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int updateCount;

        public virtual string EditorTypeName => "";
        public string Name { get; set; }
        public string NullText { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public bool IsDesignMode => DesignMode;

        /// <summary>
        /// The editor control these settings belong to: the sender of their events.
        /// </summary>
        public Control OwnerEdit { get; internal set; }

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ChangingEventHandler EditValueChanging;
        internal event EventHandler PropertiesChanged;

        public virtual void Assign(RepositoryItem item)
        {
            Name = item.Name;
            NullText = item.NullText;
            EditFormat.Assign(item.EditFormat);
            DisplayFormat.Assign(item.DisplayFormat);
            AllowNullInput = item.AllowNullInput;
        }

        /// <summary>
        /// Holds back the owner's refresh until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (--updateCount == 0)
            {
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The text shown for a value while the editor is not being edited.
        /// </summary>
        public string GetDisplayText(object editValue)
        {
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, editValue == null ? NullText : DisplayFormat.GetDisplayText(editValue));
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        internal string GetEditText(object editValue) => EditFormat.GetDisplayText(DoFormatEditValue(editValue).Value);

        internal object ParseEditValue(object value) => DoParseEditValue(value).Value;

        internal bool AcceptsChange(object oldValue, object newValue)
        {
            ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
            RaiseEditValueChanging(e);
            return !e.Cancel;
        }

        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(Sender, e);

        internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(Sender, e);

        internal void Load() => OnLoaded();

        private object Sender => OwnerEdit ?? (object)this;

        protected virtual ConvertEditValueEventArgs DoFormatEditValue(object val) => new ConvertEditValueEventArgs(val);

        protected virtual ConvertEditValueEventArgs DoParseEditValue(object val) => new ConvertEditValueEventArgs(val);

        protected virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e) => CustomDisplayText?.Invoke(Sender, e);

        protected virtual void RaiseEditValueChanging(ChangingEventArgs e) => EditValueChanging?.Invoke(Sender, e);

        /// <summary>
        /// Called once the owner editor has been created.
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        public virtual IVisualBrick GetBrick(PrintCellHelperInfo info) => new TextBrick { TextValue = info.EditValue, Text = GetDisplayText(info.EditValue) };
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool AllowMouseWheel { get; set; } = true;
        public char PasswordChar { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private ComboBoxItemCollection items;
        private int dropDownItemHeight;

        /// <summary>
        /// The combo box showing the items; null for settings of their own.
        /// </summary>
        internal ComboBox Owner { get; set; }

        public ComboBoxItemCollection Items => items ?? (items = CreateItems(Owner != null ? Owner.Items : (IList)new ArrayList()));

        public int DropDownItemHeight
        {
            get => dropDownItemHeight;
            set
            {
                dropDownItemHeight = value;
                if (Owner != null && value > 0)
                {
                    Owner.ItemHeight = value;
                }
            }
        }

        protected virtual ComboBoxItemCollection CreateItems(IList list) => new ComboBoxItemCollection(list);
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;

        protected override ComboBoxItemCollection CreateItems(IList list) => new ImageComboBoxItemCollection(list);
    }

    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly IList items;

        public ComboBoxItemCollection(IList items)
        {
            this.items = items;
        }

        public int Count => items.Count;

        public object this[int index] => items[index];

        public int Add(object item) => items.Add(item);

        public void Clear() => items.Clear();

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public ImageComboBoxItemCollection(IList items)
            : base(items)
        {
        }

        public int Add(string description, object value, int imageIndex) => Add(new ImageComboBoxItem { Description = description, Value = value, ImageIndex = imageIndex });
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public bool ShowText { get; set; } = true;
        public virtual HorzAlignment GlyphAlignment { get; set; } = HorzAlignment.Near;
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        public GridView View { get; } = new GridView();
        public string ValueMember { get; set; } = "";
        public string DisplayMember { get; set; } = "";
    }

    /// <summary>
    /// Repository items kept by a form for its grids and tree lists.
    /// </summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository(IContainer container)
        {
            container?.Add(this);
        }

        public List<RepositoryItem> Items { get; } = new List<RepositoryItem>();
    }
}
