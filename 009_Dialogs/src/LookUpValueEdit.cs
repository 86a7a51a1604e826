/*
 * Builds a DevExpress grid lookup repository item whose dropdown shows one visible 250-pixel
 * display column beside a hidden value column, with no headers, row indicator or vertical lines.
 * The static constructor registers the editor under EditorName with its control, view-info and
 * painter types. OnLoaded creates both columns outside design mode. BindColumnFields must then be
 * called after ValueMember and DisplayMember are set, because it copies those names into the
 * columns.
 */
using System;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Dialogs
{
	[UserRepositoryItem("RegisterEditor")]
	public class LookUpValueEdit : RepositoryItemGridLookUpEdit
	{
		#region • variables
		public const string EditorName = "LookUpValueEdit";
		private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
		private DevExpress.XtraGrid.Columns.GridColumn displayColumn;
		#endregion

		#region • constructor/destructor

		/// <summary>
		/// The static constructor runs once before the type is first used, so the registry knows
		/// the editor without any explicit call.
		/// </summary>
		static LookUpValueEdit()
		{
			RegisterEditor();
		}

		public LookUpValueEdit()
		{
		}
		#endregion

		#region • method - override
		protected override void OnLoaded()
		{
			base.OnLoaded();

			// In design mode no columns are created, so both column fields stay null and
			// BindColumnFields would throw.
			if (IsDesignMode)
				return;

			//column with ValueMember, invisible
			valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			valueColumn.Name = nameof(valueColumn);
			valueColumn.Width = 0;
			valueColumn.MinWidth = 0;
			valueColumn.OptionsColumn.FixedWidth = false;
			valueColumn.OptionsColumn.AllowSize = false;
			valueColumn.OptionsFilter.AllowAutoFilter = false;
			valueColumn.OptionsFilter.AllowFilter = false;
			valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			valueColumn.AppearanceHeader.Options.UseTextOptions = true;
			valueColumn.VisibleIndex = 0;

			//column with DisplayMember, visible
			displayColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			displayColumn.Name = nameof(displayColumn);
			displayColumn.Width = 250;
			displayColumn.OptionsColumn.FixedWidth = false;
			displayColumn.OptionsFilter.AllowAutoFilter = false;
			displayColumn.OptionsFilter.AllowFilter = false;
			displayColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			displayColumn.AppearanceHeader.Options.UseTextOptions = true;
			displayColumn.VisibleIndex = 1;

			//add columns
			int valueColumnIndex = View.Columns.Add(valueColumn);
			int displayColumnIndex = View.Columns.Add(displayColumn);

			//column selection
			valueColumn.Visible = false;

			//view options
			View.OptionsView.ShowColumnHeaders = false;
			View.OptionsView.ShowIndicator = false;
			View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			View.OptionsView.ColumnAutoWidth = false;

			//selection options
			View.OptionsSelection.MultiSelect = false;
			View.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
			View.OptionsSelection.EnableAppearanceFocusedRow = false;

			//null text
			NullText = String.Empty;
		}
		#endregion

		#region • method
		/// <summary>
		/// Reads ValueMember and DisplayMember at call time, so changing them later needs another
		/// call.
		/// </summary>
		public void BindColumnFields()
		{
			valueColumn.FieldName = ValueMember;
			displayColumn.FieldName = DisplayMember;
		}
		#endregion

		#region • method - override
		public override string EditorTypeName
		{
			get { return EditorName; }
		}

		/// <summary>
		/// EndUpdate runs in finally, so the update lock is released even when base.Assign throws.
		/// </summary>
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			try
			{
				//base
				base.Assign(item);
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion
		#region • method register
		public static void RegisterEditor()
		{
			//registration
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(LookUpValueEditControl),
																		   typeof(LookUpValueEdit),
																		   typeof(GridLookUpEditBaseViewInfo),
																		   new ButtonEditPainter(),
																		   true));
		}
		#endregion
	}
}
