/*
 * Shows the details of a RecordParserBase record as a two-level DevExpress tree. Top-level nodes
 * are group headers and their children are rows with a label and a value. LoadDetails rebuilds
 * every node from the record set through Entity. A third column stores a ContentAlignment for each
 * node. OnCustomDrawNodeCell reads that alignment while painting and styles the header rows, but
 * only while a record is set. ClearTree removes all nodes and drops the record, which also turns
 * that custom drawing off.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Dialogs
{
	internal class EntityTreeView
	{
		/// <summary>
		/// Record read by LoadDetails; its null state also switches the custom cell drawing on or
		/// off. It is null after construction and after ClearTree.
		/// </summary>
		private RecordParserBase entity;

		/// <summary>
		/// Created by the constructor and exposed through TreeList so a host can place it on a
		/// form.
		/// </summary>
		private StyledTreeList tree;

		private TreeListColumn nameColumn;

		private TreeListColumn valueColumn;

		/// <summary>
		/// Holds a ContentAlignment per node. The draw handler unboxes it for child value cells, so
		/// every node added must set this column.
		/// </summary>
		private TreeListColumn alignColumn;

		public StyledTreeList TreeList
		{
			get
			{
				return tree;
			}
		}

		/// <summary>
		/// Write-only and does not refresh the tree; LoadDetails must be called afterwards, since
		/// it reads the record without a null check.
		/// </summary>
		public RecordParserBase Entity
		{
			set
			{
				entity = value;
			}
		}

		public EntityTreeView()
		{
			// Columns are added in the order name, value, alignment, and the handler below
			// compares against the stored column references.
			tree = new StyledTreeList();
			tree.Appearance.FocusedRow.BackColor = Color.FromArgb(ValueTable.Get(9768), ValueTable.Get(9772), ValueTable.Get(9776));
			nameColumn = tree.Columns.Add();
			((AppearanceOptions)nameColumn.AppearanceCell.Options).UseFont = (ValueTable.Get(9780) != 0);
			nameColumn.Visible = (ValueTable.Get(9784) != 0);
			valueColumn = tree.Columns.Add();
			((AppearanceOptions)valueColumn.AppearanceCell.Options).UseFont = (ValueTable.Get(9788) != 0);
			valueColumn.Visible = (ValueTable.Get(9792) != 0);
			alignColumn = tree.Columns.Add();
			alignColumn.Visible = (ValueTable.Get(9796) != 0);
			tree.CustomDrawNodeCell += OnCustomDrawNodeCell;
			entity = null;
		}

		/// <summary>
		/// Paints only while a record is set. Level-0 header cells get a new font style and a
		/// filled background unless selected, so a selected header keeps the FocusedRow colour. A
		/// child value cell whose stored alignment matches the value from ValueTable gets its
		/// horizontal alignment overridden.
		/// </summary>
		private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			if (entity != null)
			{
				if (e.Node.Level == 0)
				{
					e.Appearance.Font = new Font(tree.Font, (FontStyle)ValueTable.Get(9472));
					if (!e.Node.Selected)
					{
						e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(ValueTable.Get(9476), ValueTable.Get(9480), ValueTable.Get(9484))), e.Bounds);
					}
				}
				else if (e.Column == valueColumn && (int)(ContentAlignment)e.Node.GetValue(alignColumn) == ValueTable.Get(9488))
				{
					e.Appearance.TextOptions.HAlignment = (HorzAlignment)ValueTable.Get(9492);
				}
			}
		}

		public void ClearTree()
		{
			// BeginUpdate with EndUpdate in finally keeps the tree from staying locked if clearing
			// throws.
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
			}
			finally
			{
				tree.EndUpdate();
			}
			// With the record gone the draw handler does nothing, and LoadDetails must not run
			// until Entity is set again.
			entity = null;
		}

		/// <summary>
		/// Clears the tree and adds header nodes with an empty value, each followed by child rows.
		/// Most child rows are added only when the record value is non-null. Transport decides
		/// which rows and which groups appear.
		/// </summary>
		public void LoadDetails()
		{
			// All labels and both yes/no words come from one split string, so every index read
			// from ValueTable must fall inside the resulting array.
			string[] texts = LineSplitter.Split(ValueTable.Get(9496));
			string yesText = texts[ValueTable.Get(9500)];
			string noText = texts[ValueTable.Get(9504)];
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
				// The first group always holds the port name row. The rows after it depend on
				// nulls and on Transport.
				TreeListNode groupNode = tree.Nodes.Add();
				groupNode.SetValue(nameColumn, texts[ValueTable.Get(9508)]);
				groupNode.SetValue(valueColumn, "");
				groupNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9512));
				TreeListNode itemNode = groupNode.Nodes.Add();
				itemNode.SetValue(nameColumn, texts[ValueTable.Get(9516)]);
				itemNode.SetValue(valueColumn, Convert.ToString(entity.PortName));
				itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9520));
				if (entity.RateText != null)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9524)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9528));
					// One transport shows the rate text as stored. Others parse it and reformat it
					// with a StringTable format in the invariant culture, so the separator does
					// not follow the user's locale.
					if ((int)entity.Transport == ValueTable.Get(9532))
					{
						itemNode.SetValue(valueColumn, entity.RateText);
					}
					else
					{
						itemNode.SetValue(valueColumn, NumberParser.Parse(entity.RateText).ToString(StringTable.Get(4950), CultureInfo.InvariantCulture));
					}
				}
				string deviceName = entity.DeviceName;
				if (deviceName != null)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9536)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9540));
					itemNode.SetValue(valueColumn, deviceName);
				}
				// The network address row is considered only for these three transport values.
				if ((int)entity.Transport == ValueTable.Get(9544) || (int)entity.Transport == ValueTable.Get(9548) || (int)entity.Transport == ValueTable.Get(9552))
				{
					string networkAddress = entity.NetworkAddress;
					if (networkAddress != null)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9556)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9560));
						itemNode.SetValue(valueColumn, networkAddress);
					}
				}
				string model = entity.Model;
				if (model != null)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9564)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9568));
					itemNode.SetValue(valueColumn, model);
				}
				// The serial number row is considered only for these two transport values.
				if ((int)entity.Transport == ValueTable.Get(9572) || (int)entity.Transport == ValueTable.Get(9576))
				{
					string serialNumber = entity.SerialNumber;
					if (serialNumber != null)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9580)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9584));
						itemNode.SetValue(valueColumn, serialNumber);
					}
				}
				groupNode = tree.Nodes.Add();
				groupNode.SetValue(nameColumn, texts[ValueTable.Get(9588)]);
				groupNode.SetValue(valueColumn, "");
				groupNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9592));
				itemNode = groupNode.Nodes.Add();
				itemNode.SetValue(nameColumn, texts[ValueTable.Get(9596)]);
				// This row always shows yesText; nothing from the record is read for it.
				itemNode.SetValue(valueColumn, yesText);
				itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9600));
				// A null flag omits the row rather than showing noText. The same pattern follows
				// for IsRequired2 and IsActive2.
				bool? flag = entity.IsEnabled3;
				if (flag.HasValue)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9604)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9608));
					if (flag.Value)
					{
						itemNode.SetValue(valueColumn, yesText);
					}
					else
					{
						itemNode.SetValue(valueColumn, noText);
					}
				}
				flag = entity.IsRequired2;
				if (flag.HasValue)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9612)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9616));
					if (flag.Value)
					{
						itemNode.SetValue(valueColumn, yesText);
					}
					else
					{
						itemNode.SetValue(valueColumn, noText);
					}
				}
				flag = entity.IsActive2;
				if (flag.HasValue)
				{
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9620)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9624));
					if (flag.Value)
					{
						itemNode.SetValue(valueColumn, yesText);
					}
					else
					{
						itemNode.SetValue(valueColumn, noText);
					}
				}
				// IsPublished2 is shown only for these two transport values.
				if ((int)entity.Transport == ValueTable.Get(9628) || (int)entity.Transport == ValueTable.Get(9632))
				{
					flag = entity.IsPublished2;
					if (flag.HasValue)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9636)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9640));
						if (flag.Value)
						{
							itemNode.SetValue(valueColumn, yesText);
						}
						else
						{
							itemNode.SetValue(valueColumn, noText);
						}
					}
				}
				if ((int)entity.Transport == ValueTable.Get(9644))
				{
					flag = entity.IsActivated;
					if (flag.HasValue)
					{
						System.Nullable<System.DateTime> activationDate = entity.ActivationDate;
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9648)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9652));
						// Both parts are needed for the dated text. For example, IsActivated true
						// with a null ActivationDate shows noText. The date is formatted in the
						// current culture with a StringTable format.
						if (flag.Value && activationDate.HasValue)
						{
							itemNode.SetValue(valueColumn, yesText + StringTable.Get(592) + activationDate.Value.ToString(StringTable.Get(4959)) + StringTable.Get(589));
						}
						else
						{
							itemNode.SetValue(valueColumn, noText);
						}
					}
				}
				// The whole network group is skipped for this one transport value.
				if ((int)entity.Transport != ValueTable.Get(9656))
				{
					groupNode = tree.Nodes.Add();
					groupNode.SetValue(nameColumn, texts[ValueTable.Get(9660)]);
					groupNode.SetValue(valueColumn, "");
					groupNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9664));
					itemNode = groupNode.Nodes.Add();
					itemNode.SetValue(nameColumn, texts[ValueTable.Get(9668)]);
					itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9672));
					// The yes/no row is always present in this group; the detail rows below are
					// added only when HasNetwork is true.
					if (entity.HasNetwork)
					{
						itemNode.SetValue(valueColumn, yesText);
					}
					else
					{
						itemNode.SetValue(valueColumn, noText);
					}
					if (entity.HasNetwork)
					{
						string ipAddress = entity.IpAddress;
						// Address, mask and gateway need a length above a ValueTable threshold.
						// The MAC address below is checked only for null.
						if (ipAddress != null && ipAddress.Length > ValueTable.Get(9676))
						{
							itemNode = groupNode.Nodes.Add();
							itemNode.SetValue(nameColumn, texts[ValueTable.Get(9680)]);
							itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9684));
							itemNode.SetValue(valueColumn, ipAddress);
						}
						string subnetMask = entity.SubnetMask;
						if (subnetMask != null && subnetMask.Length > ValueTable.Get(9688))
						{
							itemNode = groupNode.Nodes.Add();
							itemNode.SetValue(nameColumn, texts[ValueTable.Get(9692)]);
							itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9696));
							itemNode.SetValue(valueColumn, subnetMask);
						}
						string gateway = entity.Gateway;
						if (gateway != null && gateway.Length > ValueTable.Get(9700))
						{
							itemNode = groupNode.Nodes.Add();
							itemNode.SetValue(nameColumn, texts[ValueTable.Get(9704)]);
							itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9708));
							itemNode.SetValue(valueColumn, gateway);
						}
						string macAddress = entity.MacAddress;
						if (macAddress != null)
						{
							itemNode = groupNode.Nodes.Add();
							itemNode.SetValue(nameColumn, texts[ValueTable.Get(9712)]);
							itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9716));
							itemNode.SetValue(valueColumn, macAddress);
						}
					}
				}
				// The last group always has its yes/no row; the detail rows require wireless plus
				// one of two transport values.
				groupNode = tree.Nodes.Add();
				groupNode.SetValue(nameColumn, texts[ValueTable.Get(9720)]);
				groupNode.SetValue(valueColumn, "");
				groupNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9724));
				itemNode = groupNode.Nodes.Add();
				itemNode.SetValue(nameColumn, texts[ValueTable.Get(9728)]);
				itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9732));
				if (entity.HasWireless)
				{
					itemNode.SetValue(valueColumn, yesText);
				}
				else
				{
					itemNode.SetValue(valueColumn, noText);
				}
				if (entity.HasWireless && ((int)entity.Transport == ValueTable.Get(9736) || (int)entity.Transport == ValueTable.Get(9740)))
				{
					string wirelessName = entity.Code2;
					if (wirelessName != null)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9744)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9748));
						itemNode.SetValue(valueColumn, wirelessName);
					}
					string wirelessSecurity = entity.Label2;
					if (wirelessSecurity != null)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9752)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9756));
						itemNode.SetValue(valueColumn, wirelessSecurity);
					}
					string wirelessChannel = entity.Category2;
					if (wirelessChannel != null)
					{
						itemNode = groupNode.Nodes.Add();
						itemNode.SetValue(nameColumn, texts[ValueTable.Get(9760)]);
						itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.Get(9764));
						itemNode.SetValue(valueColumn, wirelessChannel);
					}
				}
			}
			finally
			{
				// Expanding before EndUpdate keeps it inside the same update batch. Because it
				// sits in finally, a partly built tree is still expanded and unlocked if an
				// exception stops the build.
				tree.ExpandAll();
				tree.EndUpdate();
			}
		}
	}
}
