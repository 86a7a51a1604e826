using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

namespace Dialogs
{
    #region Description
    /*
 * Dialog for editing the settings of a document.
 * It handles the page and layout lists, the protected options and the value limits.
 */
    #endregion
    /// <summary>
    /// Definiert die <see cref="DocumentEditForm" />.
    /// </summary>
    public partial class DocumentEditForm : BaseForm
    {
        #region Methods

        #region Pages / Layouts

        /// <summary>
        /// Opens the page list editor and restores the page selection afterwards.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
        private void EditPagesClick(object sender, EventArgs e)
        {
            ItemListForm2 pageForm = null;

            try
            {
                LookupKey selected = this.SelectedPage;

                pageForm = new ItemListForm2(this.itemRecords, selected);

                if (pageForm.ShowDialog() == DialogResult.OK)
                {
                    IItemStore.SavePages(this.itemRecords);
                }
                else
                {
                    // On Cancel the editor may already have changed the records in memory, so the
                    // page list is reloaded from the store to undo those changes.
                    IItemStore.LoadPages(out this.itemRecords);
                }

                // Refilling the list can leave the combo without a value, so the previous
                // selection is looked up again by key and not by reference.
                this.FillPageList();

                foreach (LookupKey record in this.itemRecords)
                {
                    // Records are matched by key because after a reload the list holds new
                    // instances, so the old reference would not be found.
                    if (record.MatchesKey(selected))
                    {
                        this.pageCombo.EditValue = record;
                        break;
                    }
                }

                // If the previous page no longer exists, the first entry is selected. An empty
                // list leaves the combo without a value.
                if (this.pageCombo.EditValue == null)
                {
                    if (this.pageCombo.Properties.Items.Count > 0)
                    {
                        this.pageCombo.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                pageForm?.Dispose();
                pageForm = null;
            }
        }

        /// <summary>
        /// Opens the layout list editor and restores the layout selection afterwards.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
        private void EditLayoutsClick(object sender, EventArgs e)
        {
            ItemListForm layoutForm = null;

            try
            {
                ExtendedLookupKey selected = this.SelectedLayout;

                layoutForm = new ItemListForm(this.layouts, selected);

                if (layoutForm.ShowDialog() == DialogResult.OK)
                {
                    IItemStore.SaveLayouts(this.layouts);
                }

                // The layouts are reloaded from the store whether or not the editor was confirmed.
                // After OK this reads back what was just saved, and after Cancel it drops the
                // changes the editor made to the list in memory.
                IItemStore.LoadLayouts(out this.layouts);

                this.FillModeList();

                foreach (ExtendedLookupKey layout in this.layouts)
                {
                    if (layout.MatchesKey(selected))
                    {
                        this.layoutCombo.EditValue = layout;
                        break;
                    }
                }

                // If the previous layout was removed, the first entry is selected. An empty list
                // leaves the combo without a value.
                if (this.layoutCombo.EditValue == null)
                {
                    if (this.layoutCombo.Properties.Items.Count > 0)
                    {
                        this.layoutCombo.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                layoutForm?.Dispose();
                layoutForm = null;
            }
        }

        #endregion

        #region Protected options

        /// <summary>
        /// Asks for a login and then lets the user edit the document text.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
        private void RenameClick(object sender, EventArgs e)
        {
            bool confirmed = false;
            LoginForm loginForm = null;

            try
            {
                loginForm = new LoginForm();
                // Only an OK result from the login counts as confirmation. Closing the login
                // dialog any other way leaves this false.
                confirmed = loginForm.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                // The login form is disposed before the text dialog opens, so only one modal
                // dialog is alive at a time.
                loginForm?.Dispose();
                loginForm = null;
            }

            if (confirmed)
            {
                StringListDialog textForm = null;

                try
                {
                    // A null document text is passed as an empty string, so the dialog always gets
                    // a non-null string.
                    textForm = new StringListDialog(this.documentText ?? "", this.account);

                    if (textForm.ShowDialog() == DialogResult.OK)
                    {
                        this.documentText = textForm.JoinedValues ?? "";

                        // The alignment items depend on the edited text and on the connection
                        // type, so they are rebuilt after the text changes. The alignment is then
                        // selected again from the document format.
                        this.FillNumberedItems(this.alignCombo,
                            this.appContext.Transport == ErrorKind.Usb || this.appContext.Transport == ErrorKind.Serial);

                        this.alignCombo.SelectedIndex = (int)this.document.Format.Alignment;
                        // If the stored alignment does not match an item, the first entry is
                        // selected.
                        if (this.alignCombo.SelectedIndex < 0)
                        {
                            this.alignCombo.SelectedIndex = 0;
                        }
                    }
                }
                finally
                {
                    textForm?.Dispose();
                    textForm = null;
                }
            }
        }

        /// <summary>
        /// Asks for a login and then unlocks the protected controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
        private void ToggleEnabledClick(object sender, EventArgs e)
        {
            bool confirmed = false;
            LoginForm loginForm = null;

            try
            {
                loginForm = new LoginForm();
                confirmed = loginForm.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                loginForm?.Dispose();
                loginForm = null;
            }

            // The protected controls are only unlocked here. Nothing in this method locks them
            // again.
            if (confirmed)
            {
                this.Label24.Enabled = true;
                this.enableCombo.Enabled = true;
                this.ValueEditor08.Enabled = true;
            }
        }

        #endregion

        #region Limits

        /// <summary>
        /// Updates the label and the limits of the width value for the selected format.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateWidthLimits(object sender, EventArgs e)
        {
            switch (this.SelectedRegion)
            {
                case CorrectionFormat.None:
                case CorrectionFormat.Absolute:
                    // In absolute format the value may range from zero up to int.MaxValue.
                    this.Label20.Text = this.ResourceStrings[0];

                    this.discountSpin.Properties.MinValue = decimal.Zero;
                    this.discountSpin.Properties.MaxValue = int.MaxValue;
                    break;
                case CorrectionFormat.Percent:
                case CorrectionFormat.Relative:
                    // In percent and relative formats the value is limited to the range 0 to 100.
                    this.Label20.Text = this.ResourceStrings[1];

                    this.discountSpin.Properties.MinValue = decimal.Zero;
                    this.discountSpin.Properties.MaxValue = 100;
                    break;
            }
        }

        /// <summary>
        /// Updates the label and the limits of the height value for the selected format.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateHeightLimits(object sender, EventArgs e)
        {
            switch (this.HeightMode)
            {
                case CorrectionFormat.None:
                case CorrectionFormat.Absolute:
                    this.Label17.Text = this.ResourceStrings[2];

                    this.quantitySpin.Properties.MinValue = decimal.Zero;
                    this.quantitySpin.Properties.MaxValue = int.MaxValue;
                    break;
                case CorrectionFormat.Percent:
                case CorrectionFormat.Relative:
                    // This uses the same 0 to 100 rule as the width value, applied to the quantity
                    // spin.
                    this.Label17.Text = this.ResourceStrings[3];

                    this.quantitySpin.Properties.MinValue = decimal.Zero;
                    this.quantitySpin.Properties.MaxValue = 100;
                    break;
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// Updates the option controls and the panel layout.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateOptionsLayout(object sender, EventArgs e)
        {
            if (this.InputControl07.Checked)
            {
                this.InputControl05.Enabled = true;
                // The panel is 96 high when option 02 is shown and 64 high when it is hidden, so
                // the extra 32 makes room for that row.
                this.optionsPanel2.Size = new Size(this.optionsPanel2.Size.Width, 96);
                this.InputControl02.Visible = true;
            }
            else
            {
                this.InputControl05.Enabled = false;
                this.optionsPanel2.Size = new Size(this.optionsPanel2.Size.Width, 64);
                this.InputControl02.Visible = false;
            }

            // Option 01 follows option 06. This is set before the fallback check, which reads
            // option 01's enabled state.
            this.InputControl01.Enabled = this.InputControl06.Checked;

            // This runs after option 05's enabled state, option 02's visibility and option 01's
            // enabled state are set, because it checks those states to find a checked option that
            // is no longer available.
            this.EnsureCheckedOption();

            // The bottom group is shown only when option 07 is checked, the connection is USB or
            // serial, and the parsed device version is at least 2.0. For example, version "1.9"
            // keeps it hidden and version "2.0" shows it.
            int result = (this.InputControl07.Checked
                && (this.appContext.Transport == ErrorKind.Usb || this.appContext.Transport == ErrorKind.Serial)
                && NumberParser.ParseDouble(this.appContext.FirmwareVersion) >= 2.0) ? 0x1 : 0x0;

            this.bottomPanel.Visible = (result == 1);
            if (result == 0x1) // Show group...
            {
                // The main panel's fill docking is released before the bottom panel fills, so the
                // two panels do not both claim the remaining space.
                this.mainPanel.Dock = DockStyle.None;
                this.bottomPanel.Dock = DockStyle.Fill;
                return;
            }

            this.mainPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Checks the first available option when a checked option is no longer available.
        /// </summary>
        private void EnsureCheckedOption()
        {
            // A fallback is picked only when a checked option has just become disabled or hidden.
            // Otherwise the user's choice stays as it is.
            if (!this.InputControl05.Enabled && this.InputControl05.Checked ||
                !this.InputControl01.Enabled && this.InputControl01.Checked ||
                !this.InputControl02.Visible && this.InputControl02.Checked)
            {
                // The fallback order is 05, 03, 01, 04, 02. The first enabled option is checked.
                // If none is enabled, the checked state is left unchanged.
                if (this.InputControl05.Enabled)
                {
                    this.InputControl05.Checked = true;
                }
                else if (this.InputControl03.Enabled)
                {
                    this.InputControl03.Checked = true;
                }
                else if (this.InputControl01.Enabled)
                {
                    this.InputControl01.Checked = true;
                }
                else if (this.InputControl04.Enabled)
                {
                    this.InputControl04.Checked = true;
                }
                else if (this.InputControl02.Enabled)
                {
                    this.InputControl02.Checked = true;
                }
            }
        }

        /// <summary>
        /// Refreshes the layout when a document is loaded.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void RefreshOnChange(object sender, EventArgs e)
        {
            // Events can fire while the controls are being set up, before a document is assigned,
            // so the layout is only updated once a document exists.
            if (this.document != null)
            {
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Sets the state of the due date switch for the selected phase.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ApplySwitchState(object sender, EventArgs e)
        {
            // EditValue is unboxed as a short before the cast. Any other boxed type, or null,
            // throws here.
            switch ((StartupPhase)(short)this.currencyField.EditValue)
            {
                case StartupPhase.None:
                    dueDateSwitch.IsOn = false;
                    dueDateSwitch.Enabled = false;
                    break;
                case StartupPhase.Boot:
                    dueDateSwitch.IsOn = false;
                    dueDateSwitch.Enabled = true;
                    break;
                case StartupPhase.Init:
                    dueDateSwitch.IsOn = true;
                    dueDateSwitch.Enabled = false;
                    break;
                case StartupPhase.Idle:
                case StartupPhase.Active:
                case StartupPhase.Wait:
                    dueDateSwitch.IsOn = true;
                    dueDateSwitch.Enabled = true;
                    break;
                case StartupPhase.Retry:
                case StartupPhase.Done:
                    dueDateSwitch.IsOn = true;
                    dueDateSwitch.Enabled = false;
                    break;
                // Phases not listed here leave the switch in its current state.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads the field values when the switch changes.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void SwitchChanged(object sender, EventArgs e)
        {
            // Passing true reloads the field values whenever the switch is toggled, including when
            // ApplySwitchState sets it in code.
            this.LoadFieldValues(true);
        }

        /// <summary>
        /// Cancels value changes while no connection is available.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ChangingEventArgs"/> instance containing the event data.</param>
        private void ValidateChanging(object sender, ChangingEventArgs e)
        {
            // With no transport, every change to the editor is rejected, so its value stays fixed.
            if (this.appContext.Transport == ErrorKind.None)
            {
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only when disposing managed
            // resources, and only if it was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
