/*
 * Configures the document edit dialog for the current product mode and fills its controls from the
 * loaded document. UpdateLayout first decides panel visibility, form height and the horizontal
 * placement of editor/combo pairs. It then reloads item and layout lists, seeds the binding
 * editors with defaults, rebuilds each combo's items, selects the document's stored values with a
 * fallback index, and copies the document's flags and links into switches and spins. Nearly every
 * threshold, offset, default and mode value comes from ValueTable, so behaviour is driven by table
 * entries rather than literals. The call order inside the method matters, because later steps read
 * state that earlier steps set.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;


namespace Dialogs {
	public partial class DocumentEditForm : BaseForm {

		/// <summary>
		/// Runs as one pass with no return value, and assumes appContext, account and document are
		/// already set. The document's Details, Shipping, NoteLink and FileLink are read without
		/// further null checks after the text step. Because switch Enabled flags are decided before
		/// the stored values are copied in, and the combo items are built before their EditValue is
		/// assigned, reordering blocks changes the result.
		/// </summary>
		private void UpdateLayout( ) {

			// The nested not-equal tests resize only when ProductMode matches neither table value.
			// The width is kept and only the height changes.
			if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41215 ) ) {
				if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41219 ) ) {
					this.Size = new Size( this.Width, ValueTable.GetInt( 41223 ) );
				}
			}

			// Visible when ProductMode equals the first table value and the flag entry is nonzero,
			// or when it equals the second value. In every other mode the panel is hidden.
			this.shippingPanel.Visible = ( int )appContext.ProductMode == ValueTable.GetInt( 41227 ) ? ValueTable.GetInt( 41235 ) != 0 : ( int )appContext.ProductMode == ValueTable.GetInt( 41231 );

			// Uses the same two-sided exclusion as above. If both blocks run, this height
			// assignment is the one that remains.
			if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41239 ) ) {
				if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41243 ) ) {
					this.mainPanel.Dock = ( System.Windows.Forms.DockStyle )ValueTable.GetInt( 41247 );
					this.Size = new Size( this.Width, ValueTable.GetInt( 41251 ) );
				}
			}

			// Pins the editor to the right edge. For example, with a ClientSize width of 400, an
			// editor 60 wide and table offsets of 10 and 5, X becomes 400 - 10 - 60 - 5 = 325. The
			// combo on the next line then stretches up to that X minus its gap, so the editor must
			// be moved first.
			this.ValueEditor05.Location = new Point( this.ClientSize.Width - ValueTable.GetInt( 41255 ) - this.ValueEditor05.ClientSize.Width - ValueTable.GetInt( 41259 ) , this.ValueEditor05.Location.Y );
			this.alignCombo.Size = new Size( this.ValueEditor05.Location.X - this.alignCombo.Location.X - ValueTable.GetInt( 41263 ) , this.alignCombo.Size.Height );

			this.ValueEditor08.Location = new Point( this.ClientSize.Width - ValueTable.GetInt( 41267 ) - this.ValueEditor08.ClientSize.Width - ValueTable.GetInt( 41271 ) , this.ValueEditor08.Location.Y );
			this.enableCombo.Size = new Size( this.ValueEditor08.Location.X - this.enableCombo.Location.X - ValueTable.GetInt( 41275 ) , this.enableCombo.Size.Height );

			this.ValueEditor04.Location = new Point( this.ClientSize.Width - ValueTable.GetInt( 41279 ) - this.ValueEditor04.ClientSize.Width - ValueTable.GetInt( 41283 ) , this.ValueEditor04.Location.Y );
			this.pageCombo.Size = new Size( this.ValueEditor04.Location.X - this.pageCombo.Location.X - ValueTable.GetInt( 41287 ) , this.pageCombo.Size.Height );

			this.ValueEditor03.Location = new Point( this.ClientSize.Width - ValueTable.GetInt( 41291 ) - this.ValueEditor03.ClientSize.Width - ValueTable.GetInt( 41295 ) , this.ValueEditor03.Location.Y );
			this.layoutCombo.Size = new Size( this.ValueEditor03.Location.X - this.layoutCombo.Location.X - ValueTable.GetInt( 41299 ) , this.layoutCombo.Size.Height );

			// Uses the same mode-or-flag visibility rule as the shipping panel, with its own table
			// entries.
			this.ValueEditor05.Visible = ( int )appContext.ProductMode == ValueTable.GetInt( 41303 ) ? ValueTable.GetInt( 41311 ) != 0 : ( int )appContext.ProductMode == ValueTable.GetInt( 41307 );
			this.ValueEditor08.Visible = ( int )appContext.ProductMode == ValueTable.GetInt( 41315 ) ? ValueTable.GetInt( 41323 ) != 0 : ( int )appContext.ProductMode == ValueTable.GetInt( 41319 );
			// In modes matching neither value, the widths just computed for these two combos are
			// replaced by the currency field's size.
			if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41327 ) ) {
				if ( ( int )appContext.ProductMode != ValueTable.GetInt( 41331 ) ) {
					this.alignCombo.Size = this.currencyField.Size;
					this.enableCombo.Size = this.currencyField.Size;
				}
			}

			// Three modes share one pair of visibility flags, and all other modes use a second
			// pair.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41335 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41339 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41343 ) ) {
				this.fileRow.Visible = ValueTable.GetInt( 41347 ) != 0;
				this.filePanel.Visible = ValueTable.GetInt( 41351 ) != 0;
			} else {
				this.fileRow.Visible = ValueTable.GetInt( 41355 ) != 0;
				this.filePanel.Visible = ValueTable.GetInt( 41359 ) != 0;
			}

			// Each list is cleared and then replaced through an out argument. The loader must
			// assign the field, so the cleared object is swapped for the one it returns.
			this.itemRecords.Clear( );
			IItemStore.LoadItems( out this.itemRecords );

			this.layouts.Clear( );
			IItemStore.LoadLayouts( out this.layouts );

			// Content is kept only when it is longer than the table threshold. A missing document,
			// missing details, or short content all leave documentText as an empty string.
			if ( this.document != null && this.document.Details != null ) {
				if ( this.document.Details.Content.Length > ValueTable.GetInt( 41363 ) ) {
					this.documentText = this.document.Details.Content;
				} else {
					this.documentText = "";
				}
			} else {
				this.documentText = "";
			}
			// Unit and precision come from the account before each binding gets a table default.
			// Later in this method these EditValues are overwritten from the document's note and
			// file links.
			this.notesBinding.Properties.Unit = this.account.UnitsDistance;
			this.notesBinding.Properties.DecimalPlaces = this.account.DigitsHeight;
			this.notesBinding.EditValue = ValueTable.GetText( 41367 );

			this.fileBinding.Properties.AllowNullInput = ValueTable.GetInt( 41375 ) != 0 ? DefaultBoolean.True : DefaultBoolean.False;
			this.fileBinding.Properties.Precision = this.account.DigitsLatLong;
			this.fileBinding.Properties.Unit = this.account.FormatLatLong;
			this.fileBinding.EditValue = ValueTable.GetText( 41379 );

			this.pathBinding.Properties.AllowNullInput = ValueTable.GetInt( 41387 ) != 0 ? DefaultBoolean.True : DefaultBoolean.False;
			this.pathBinding.Properties.Precision = this.account.DigitsLatLong;
			this.pathBinding.Properties.Unit = this.account.FormatLatLong;
			this.pathBinding.EditValue = ValueTable.GetText( 41391 );

			this.attachmentBinding.Properties.DecimalPlaces = this.account.DigitsHeight;
			this.attachmentBinding.Properties.Unit = this.account.UnitsDistance;
			this.attachmentBinding.EditValue = ValueTable.GetText( 41399 );

			// In the matching mode, both Enabled and IsOn come from the table. Otherwise a
			// PublishAllowed that is true sets only Enabled, while a null or false value sets
			// both. Whatever Enabled ends up as decides, further down, whether the document's
			// Published value is copied in.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41407 ) ) {
				this.publishSwitch.Enabled = ValueTable.GetInt( 41411 ) != 0;
				this.publishSwitch.IsOn = ValueTable.GetInt( 41415 ) != 0;
			} else {
				if ( appContext.PublishAllowed != null && appContext.PublishAllowed.Value ) {
					this.publishSwitch.Enabled = ValueTable.GetInt( 41419 ) != 0;
				} else {
					this.publishSwitch.Enabled = ValueTable.GetInt( 41423 ) != 0;
					this.publishSwitch.IsOn = ValueTable.GetInt( 41427 ) != 0;
				}
			}
			// Follows the same pattern as publishSwitch, using LockAllowed. The result gates the
			// later copy of Shipping.Locked.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41431 ) ) {
				this.lockSwitch.Enabled = ValueTable.GetInt( 41435 ) != 0;
				this.lockSwitch.IsOn = ValueTable.GetInt( 41439 ) != 0;
			} else {
				if ( appContext.LockAllowed != null && appContext.LockAllowed.Value ) {
					this.lockSwitch.Enabled = ValueTable.GetInt( 41443 ) != 0;
				} else {
					this.lockSwitch.Enabled = ValueTable.GetInt( 41447 ) != 0;
					this.lockSwitch.IsOn = ValueTable.GetInt( 41451 ) != 0;
				}
			}
			// Follows the same pattern using VisibleAllowed. The result gates the later copy of
			// Shipping.Visible.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41455 ) ) {
				this.visibleSwitch.Enabled = ValueTable.GetInt( 41459 ) != 0;
				this.visibleSwitch.IsOn = ValueTable.GetInt( 41463 ) != 0;
			} else {
				if ( appContext.VisibleAllowed != null && appContext.VisibleAllowed.Value ) {
					this.visibleSwitch.Enabled = ValueTable.GetInt( 41467 ) != 0;
				} else {
					this.visibleSwitch.Enabled = ValueTable.GetInt( 41471 ) != 0;
					this.visibleSwitch.IsOn = ValueTable.GetInt( 41475 ) != 0;
				}
			}

			// Only the matching mode changes these controls. Every other mode leaves the designer
			// state untouched.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41479 ) ) {
				this.sizeRow.Visible = ValueTable.GetInt( 41483 ) != 0;
				this.footerRow.Dock = ( System.Windows.Forms.DockStyle )ValueTable.GetInt( 41487 );
			}
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41491 ) ) {
				this.Label34.Enabled = ValueTable.GetInt( 41495 ) != 0;
				this.overwriteSwitch.Enabled = ValueTable.GetInt( 41499 ) != 0;
				this.overwriteSwitch.IsOn = ValueTable.GetInt( 41503 ) != 0;
			}

			// In advanced mode the process state chooses which option to check. The first table
			// value checks InputControl06, the second checks InputControl07, and any other state
			// checks neither.
			if ( appContext.IsAdvanced ) {
				ProcessState state = this.document.State;
				if ( ( int )state != ValueTable.GetInt( 41507 ) ) {
					if ( ( int )state == ValueTable.GetInt( 41511 ) ) {
						this.InputControl07.Checked = ValueTable.GetInt( 41515 ) != 0;
					}
				} else {
					this.InputControl06.Checked = ValueTable.GetInt( 41519 ) != 0;
				}
			} else {
				this.InputControl07.Enabled = ValueTable.GetInt( 41523 ) != 0;
				this.InputControl06.Checked = ValueTable.GetInt( 41527 ) != 0;
			}
			// Only the listed fix modes check a control. Any other value leaves all five
			// unchanged.
			switch ( this.document.Details.Fix ) {
				case FixMode.None:
					this.InputControl05.Checked = ValueTable.GetInt( 41531 ) != 0;
				break;
				case FixMode.Dgps:
					this.InputControl04.Checked = ValueTable.GetInt( 41535 ) != 0;
				break;
				case FixMode.Single:
					this.InputControl03.Checked = ValueTable.GetInt( 41539 ) != 0;
				break;
				case FixMode.Float:
					this.InputControl02.Checked = ValueTable.GetInt( 41543 ) != 0;
				break;
				case FixMode.Fixed:
					this.InputControl01.Checked = ValueTable.GetInt( 41547 ) != 0;
				break;
			}
			// This reads InputControl06.Checked as set above, so it has to follow the state block.
			this.InputControl05.Enabled = this.InputControl06.Checked;
			this.InputControl03.Enabled = appContext.SingleEnabled;
			this.InputControl04.Enabled = appContext.DgpsEnabled;
			// The boolean argument follows the same mode-or-flag rule used for visibility. After
			// the stored Number is assigned, a SelectedIndex below the threshold is replaced by
			// the table's fallback index.
			this.FillNumberedItems( this.alignCombo , ( int )appContext.ProductMode == ValueTable.GetInt( 41551 ) ? ValueTable.GetInt( 41559 ) != 0 : ( int )appContext.ProductMode == ValueTable.GetInt( 41555 ) );
			this.alignCombo.EditValue = this.document.Details.Number;
			if ( this.alignCombo.SelectedIndex < ValueTable.GetInt( 41563 ) ) {
				this.alignCombo.SelectedIndex = ValueTable.GetInt( 41567 );
			}

			// Clearing first keeps repeated calls from duplicating entries. The items have to
			// exist before EditValue is set so the stored Currency can find a match.
			this.currencyField.Properties.Items.Clear( );
			this.AddComboItem( this.currencyField , StringTable.Get( 5204 ) , ( short )ValueTable.GetInt( 41571 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5235 ) , ( short )ValueTable.GetInt( 41575 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5258 ) , ( short )ValueTable.GetInt( 41579 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5283 ) , ( short )ValueTable.GetInt( 41583 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5312 ) , ( short )ValueTable.GetInt( 41587 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5339 ) , ( short )ValueTable.GetInt( 41591 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5364 ) , ( short )ValueTable.GetInt( 41595 ) );
			this.AddComboItem( this.currencyField , StringTable.Get( 5397 ) , ( short )ValueTable.GetInt( 41599 ) );
			this.currencyField.EditValue = this.document.Details.Currency;
			if ( this.currencyField.SelectedIndex < ValueTable.GetInt( 41603 ) ) {
				this.currencyField.SelectedIndex = ValueTable.GetInt( 41607 );
			}

			this.Label24.Enabled = ValueTable.GetInt( 41611 ) != 0;
			this.enableCombo.Enabled = ValueTable.GetInt( 41615 ) != 0;
			// Rebuilt in the same clear, add, assign, fallback order as the currency field.
			this.enableCombo.Properties.Items.Clear( );
			this.AddComboItem( this.enableCombo , StringTable.Get( 28555 ) , ( short )ValueTable.GetInt( 41619 ) );
			this.AddComboItem( this.enableCombo , StringTable.Get( 39763 ) , ( short )ValueTable.GetInt( 41623 ) );
			this.AddComboItem( this.enableCombo , StringTable.Get( 39772 ) , ( short )ValueTable.GetInt( 41627 ) );
			this.enableCombo.EditValue = this.document.Details.EnableMode;
			if ( this.enableCombo.SelectedIndex < ValueTable.GetInt( 41631 ) ) {
				this.enableCombo.SelectedIndex = ValueTable.GetInt( 41635 );
			}

			this.dueDateField.Properties.Items.Clear( );
			this.AddComboItem( this.dueDateField , StringTable.Get( 21238 ) , ( short )ValueTable.GetInt( 41639 ) );
			this.AddComboItem( this.dueDateField , StringTable.Get( 39781 ) , ( short )ValueTable.GetInt( 41643 ) );
			this.AddComboItem( this.dueDateField , StringTable.Get( 39788 ) , ( short )ValueTable.GetInt( 41647 ) );
			this.dueDateField.EditValue = this.document.Details.DueDateMode;
			if ( this.dueDateField.SelectedIndex < ValueTable.GetInt( 41651 ) ) {
				this.dueDateField.SelectedIndex = ValueTable.GetInt( 41655 );
			}

			// Starts from the table default, and only the two listed modes replace it with the
			// document's HasDueDate.
			this.dueDateSwitch.IsOn = ValueTable.GetInt( 41659 ) != 0;
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41663 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41667 ) ) {
				this.dueDateSwitch.IsOn = this.document.Details.HasDueDate;
			}
			this.taxSwitch.IsOn = this.document.Details.Taxed;

			// The Discount string is parsed only when it is non-null and longer than the
			// threshold. Text that is not numeric makes Convert.ToInt32 throw and ends the method
			// at this point.
			if ( this.document.Details.Discount != null && this.document.Details.Discount.Length > ValueTable.GetInt( 41671 ) ) {
				this.discountSpin.EditValue = Convert.ToInt32( this.document.Details.Discount );
			} else {
				this.discountSpin.EditValue = ValueTable.GetInt( 41675 );
			}
			this.previewSwitch.IsOn = ValueTable.GetInt( 41679 ) != 0;
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41683 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41687 ) ) {
				this.previewSwitch.IsOn = this.document.Details.Preview;
			}
			// The range is set before EditValue so the value is applied against these limits.
			this.previewCountSpin.Properties.MinValue = 0;
			this.previewCountSpin.Properties.MaxValue = ValueTable.GetInt( 41691 );
			// Only the two listed modes take PreviewCount and PreviewText from the document. Other
			// modes use a table default and empty text.
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41695 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41699 ) ) {
				this.previewCountSpin.EditValue = Convert.ToInt32( this.document.Details.PreviewCount );
			} else {
				this.previewCountSpin.EditValue = ValueTable.GetInt( 41703 );
			}
			if ( ( int )appContext.ProductMode == ValueTable.GetInt( 41707 ) || ( int )appContext.ProductMode == ValueTable.GetInt( 41711 ) ) {
				this.previewEdit.Text = this.document.Details.PreviewText;
			} else {
				this.previewEdit.Text = "";
			}

			// fileField is also driven by Details.Number, using a fixed table flag rather than the
			// mode rule.
			this.FillNumberedItems( this.fileField , ValueTable.GetInt( 41715 ) != 0 );
			this.fileField.EditValue = this.document.Details.Number;
			if ( this.fileField.SelectedIndex < ValueTable.GetInt( 41719 ) ) {
				this.fileField.SelectedIndex = ValueTable.GetInt( 41723 );
			}
			this.reviewField.EditValue = this.document.Details.ReviewType;
			if ( this.reviewField.SelectedIndex < ValueTable.GetInt( 41727 ) ) {
				this.reviewField.SelectedIndex = ValueTable.GetInt( 41731 );
			}
			this.reviewSwitch.IsOn = this.document.Details.Taxed;
			// A null Discount and a too-short Discount both fall back to the same table entry.
			if ( this.document.Details.Discount != null ) {
				if ( this.document.Details.Discount.Length > ValueTable.GetInt( 41735 ) ) {
					this.quantitySpin.EditValue = Convert.ToInt32( this.document.Details.Discount );
				} else {
					this.quantitySpin.EditValue = ValueTable.GetInt( 41739 );
				}
			} else {
				this.quantitySpin.EditValue = ValueTable.GetInt( 41739 );
			}
			// Each list is filled before its matching entry is selected. ParseSelectedText then
			// runs on whatever selection results.
			this.FillPageList( );
			this.SelectMatchingPage( this.document.Details.Page );
			this.FillModeList( );
			this.SelectMatchingMode( this.document.Details.Mode );
			this.ParseSelectedText( );
			this.pathEdit.Text = this.document.Details.Path;

			this.buttonField.Properties.Items.Clear( );
			this.AddComboItem( this.buttonField , StringTable.Get( 5593 ) , ( TrackingState )ValueTable.GetInt( 41743 ) );
			this.AddComboItem( this.buttonField , StringTable.Get( 5575 ) , ( TrackingState )ValueTable.GetInt( 41747 ) );
			this.AddComboItem( this.buttonField , StringTable.Get( 5586 ) , ( TrackingState )ValueTable.GetInt( 41751 ) );
			this.AddComboItem( this.buttonField , StringTable.Get( 5608 ) , ( TrackingState )ValueTable.GetInt( 41755 ) );
			this.AddComboItem( this.buttonField , StringTable.Get( 5568 ) , ( TrackingState )ValueTable.GetInt( 41759 ) );
			this.buttonField.EditValue = this.document.Details.Tracking;
			// The fallback index is applied only when the item count exceeds the table threshold.
			if ( this.buttonField.SelectedIndex < ValueTable.GetInt( 41763 ) ) {
				if ( this.buttonField.Properties.Items.Count > ValueTable.GetInt( 41767 ) ) {
					this.buttonField.SelectedIndex = ValueTable.GetInt( 41771 );
				}
			}
			// Description and title are loaded only for archived documents. Otherwise the text
			// boxes keep their previous contents.
			this.archiveSwitch.IsOn = this.document.Details.Archived;
			if ( this.archiveSwitch.IsOn ) {
				this.descriptionEdit.Text = this.document.Details.Description;
				this.titleEdit.Text = this.document.Details.Title;
			}

			this.notesBinding.EditValue = this.document.NoteLink.Reference;
			this.shippingSpin.EditValue = this.document.Shipping.Amount;
			// These copies depend on the Enabled states set earlier, so a disabled switch keeps
			// the table value chosen above. enableSwitch is not set anywhere else in this method,
			// so its designer state decides.
			if ( this.publishSwitch.Enabled ) {
				this.publishSwitch.IsOn = this.document.Shipping.Published;
			}
			if ( this.lockSwitch.Enabled ) {
				this.lockSwitch.IsOn = this.document.Shipping.Locked;
			}
			if ( this.visibleSwitch.Enabled ) {
				this.visibleSwitch.IsOn = this.document.Shipping.Visible;
			}
			if ( this.enableSwitch.Enabled ) {
				this.enableSwitch.IsOn = this.document.Shipping.Enabled;
			}
			this.overwriteSwitch.IsOn = this.document.Shipping.Overwrite;

			// Labels come from ResourceStrings at table indexes, and values are cast through short
			// to UpdateRate. The fallback index needs a count at or above the threshold.
			this.nameField.Properties.Items.Clear( );
			this.AddComboItem( this.nameField , ResourceStrings[ValueTable.GetInt( 41775 )] , ( UpdateRate )( short )ValueTable.GetInt( 41779 ) );
			this.AddComboItem( this.nameField , ResourceStrings[ValueTable.GetInt( 41783 )] , ( UpdateRate )( short )ValueTable.GetInt( 41787 ) );
			this.AddComboItem( this.nameField , ResourceStrings[ValueTable.GetInt( 41791 )] , ( UpdateRate )( short )ValueTable.GetInt( 41795 ) );
			this.AddComboItem( this.nameField , ResourceStrings[ValueTable.GetInt( 41799 )] , ( UpdateRate )( short )ValueTable.GetInt( 41803 ) );
			this.AddComboItem( this.nameField , ResourceStrings[ValueTable.GetInt( 41807 )] , ( UpdateRate )( short )ValueTable.GetInt( 41811 ) );
			this.nameField.EditValue = ( UpdateRate )this.document.Shipping.Rate;
			if ( this.nameField.SelectedIndex < ValueTable.GetInt( 41815 ) ) {
				if ( this.nameField.Properties.Items.Count >= ValueTable.GetInt( 41819 ) ) {
					this.nameField.SelectedIndex = ValueTable.GetInt( 41823 );
				}
			}

			// If either key differs from its table text, all three bindings take the document's
			// link values. Otherwise LoadFieldValues fills them according to the table flag.
			if ( this.document.FileLink.FileKey != ValueTable.GetText( 41827 ) || this.document.FileLink.PathKey != ValueTable.GetText( 41835 ) ) {
				this.fileBinding.EditValue = this.document.FileLink.FileKey;
				this.pathBinding.EditValue = this.document.FileLink.PathKey;
				this.attachmentBinding.EditValue = this.document.FileLink.Reference;
			} else {
				this.LoadFieldValues( ValueTable.GetInt( 41843 ) != 0 );
			}
			// Runs last so it sees every value and switch state set above.
			this.UpdateControlsEnabled( );
		}
	}

}
