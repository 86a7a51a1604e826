// Stand-in for DevExpress.XtraTreeList (not served here): a tree of nodes that hold one value per
// column, shown as a Windows Forms tree view whose rows it draws itself, one cell per visible column,
// first offering each cell to the CustomDrawNodeCell handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class TreeListColumn
    {
        public string Caption { get; set; } = "";
        public int Width { get; set; } = 75;
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public RepositoryItem ColumnEdit { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        private readonly TreeList treeList;

        internal TreeListNode(TreeList treeList)
        {
            this.treeList = treeList;
            TreeNode = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, TreeNode.Nodes);
        }

        internal TreeNode TreeNode { get; }

        public TreeListNodes Nodes { get; }

        public int Level => TreeNode.Level;

        public bool Selected => TreeNode.TreeView != null && TreeNode.TreeView.SelectedNode == TreeNode;

        public object GetValue(TreeListColumn column) => values.TryGetValue(column, out object value) ? value : null;

        /// <summary>
        /// Sets the node's value in a column; the tree view's own text of the node is the value in
        /// the first column.
        /// </summary>
        public void SetValue(TreeListColumn column, object value)
        {
            values[column] = value;
            if (treeList.Columns.Count > 0 && treeList.Columns[0] == column)
            {
                TreeNode.Text = Convert.ToString(value);
            }
        }
    }

    public class TreeListNodes : IEnumerable
    {
        private readonly TreeList treeList;
        private readonly TreeNodeCollection nodes;

        internal TreeListNodes(TreeList treeList, TreeNodeCollection nodes)
        {
            this.treeList = treeList;
            this.nodes = nodes;
        }

        public int Count => nodes.Count;

        public TreeListNode this[int index] => (TreeListNode)nodes[index].Tag;

        public TreeListNode Add()
        {
            TreeListNode node = new TreeListNode(treeList);
            nodes.Add(node.TreeNode);
            return node;
        }

        /// <summary>
        /// Adds a node holding the values in column order.
        /// </summary>
        public TreeListNode Add(object[] values)
        {
            TreeListNode node = Add();
            for (int index = 0; index < values.Length && index < treeList.Columns.Count; index++)
            {
                node.SetValue(treeList.Columns[index], values[index]);
            }
            return node;
        }

        public void Remove(TreeListNode node)
        {
            if (node != null)
            {
                nodes.Remove(node.TreeNode);
            }
        }

        public void Clear() => nodes.Clear();

        public IEnumerator GetEnumerator()
        {
            foreach (TreeNode node in nodes)
            {
                yield return node.Tag;
            }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum TreeListViewStyle { Default, TreeView, TableView }

    public enum TreeListMultiSelectMode { RowSelect, CellSelect }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
    }

    public class TreeListOptionsView
    {
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(Graphics graphics, Rectangle bounds, TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Bounds = bounds;
            Node = node;
            Column = column;
            Appearance = appearance;
        }

        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }

        /// <summary>
        /// Set by a handler that has drawn the cell; the tree then draws nothing more in it.
        /// </summary>
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class TreeList : TreeView, ISupportInitialize
    {
        public TreeList()
        {
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            HideSelection = false;
            FullRowSelect = true;
            Nodes = new TreeListNodes(this, base.Nodes);
        }

        public TreeListViewStyle ViewStyle { get; set; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public new TreeListNodes Nodes { get; }
        public object DataSource { get; set; }

        public int RowHeight
        {
            get => ItemHeight;
            set => ItemHeight = value;
        }

        public TreeListNode FocusedNode
        {
            get => SelectedNode?.Tag as TreeListNode;
            set => SelectedNode = value?.TreeNode;
        }

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public void DeleteSelectedNodes() => SelectedNode?.Remove();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Draws a row: after the indent of its level, one cell per visible column, each as wide as
        /// its column and the last one up to the right edge.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || e.Bounds.Height <= 0)
            {
                return;
            }
            bool selected = node.Selected;
            List<TreeListColumn> visible = Columns.FindAll(column => column.Visible);
            int left = (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;
            for (int index = 0; index < visible.Count; index++)
            {
                TreeListColumn column = visible[index];
                int right = index == visible.Count - 1 ? Math.Max(ClientSize.Width, left) : Math.Max(left, (index == 0 ? 0 : left) + column.Width);
                Rectangle bounds = new Rectangle(left, e.Bounds.Top, right - left, e.Bounds.Height);
                DrawCell(e.Graphics, bounds, node, column, selected);
                left = right;
            }
        }

        private void DrawCell(Graphics graphics, Rectangle bounds, TreeListNode node, TreeListColumn column, bool selected)
        {
            AppearanceObject cell = column.AppearanceCell;
            AppearanceObject appearance = new AppearanceObject
            {
                Font = cell.Options.UseFont && cell.Font != null ? cell.Font : Font,
                ForeColor = selected ? Pick(Appearance.FocusedRow.ForeColor, SystemColors.HighlightText) : cell.Options.UseForeColor ? cell.ForeColor : ForeColor,
                BackColor = selected ? Pick(Appearance.FocusedRow.BackColor, SystemColors.Highlight) : BackColor
            };
            appearance.TextOptions.HAlignment = cell.TextOptions.HAlignment;
            using (SolidBrush brush = new SolidBrush(appearance.BackColor))
            {
                graphics.FillRectangle(brush, bounds);
            }
            CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(graphics, bounds, node, column, appearance);
            CustomDrawNodeCell?.Invoke(this, args);
            if (!args.Handled)
            {
                HorzAlignment alignment = appearance.TextOptions.HAlignment;
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                flags |= alignment == HorzAlignment.Far ? TextFormatFlags.Right : alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                TextRenderer.DrawText(graphics, Convert.ToString(node.GetValue(column)), appearance.Font ?? Font, bounds, appearance.ForeColor, flags);
            }
        }

        private static Color Pick(Color color, Color otherwise) => color.IsEmpty ? otherwise : color;
    }
}
