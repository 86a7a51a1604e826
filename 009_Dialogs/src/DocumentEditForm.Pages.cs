/*
 * Runs a multi-tab wizard for editing a document. OnPageChanged moves forward from the current tab
 * and OnBackClicked moves back, and both use SelectedFormat to pick the branch tab. SelectedFormat
 * is read from whichever of the InputControl01–05 controls is checked. Moving forward out of the
 * history tab, or out of the options or attachments tabs, requires ValidateSourcePage or
 * ValidateOptionsPage to pass; a failed check shows a warning and keeps the user on the page.
 * Read-only properties convert combo box selections into typed values, and the browse button opens
 * a lookup dialog whose returned entries are stored.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace Dialogs
{
    public partial class DocumentEditForm : BaseForm
    {
        #region propriety

        /// <summary>
        /// Checks stop at the first failure, in this order: an empty or whitespace-only path while
        /// the path panel is visible; no layout selected; and, only when both the application mode
        /// and the selected format equal table values, a layout group that fails
        /// IsSimpleIdentifier. Each failure shows a warning taken from ResourceStrings and returns
        /// false.
        /// </summary>
        private bool ValidateSourcePage()
        {
            if (pathPanel.Visible)
            {
                if (this.pathEdit.Text.Trim().Length == 0)
                {
                    new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42231)], MessageDialog.MessageKind.Warning);
                    return false;
                }
            }
            // Because this check returns early when no layout is chosen, SelectedLayout below only
            // runs after a layout has been selected, so tLayout.Group is read from a real
            // selection.
            if (layoutCombo.SelectedIndex == -1)
            {
                new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42247)], MessageDialog.MessageKind.Warning);
                return false;
            }

            ExtendedLookupKey tLayout = SelectedLayout;
            FixMode TE = SelectedFormat;

            if ((int)appContext.CurrentMode == ValueTable.GetInt32(42259))
            {
                if ((int)TE == ValueTable.GetInt32(42263) && !IsSimpleIdentifier(tLayout.Group))
                {
                    new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42267)], MessageDialog.MessageKind.Warning);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Only two application modes are checked here; every other mode passes straight through.
        /// In those two modes the document text must be non-empty. The text is then split into
        /// pieces, each piece is parsed, and every piece that fails the multiple check below is
        /// collected into a single warning.
        /// </summary>
        private bool ValidateOptionsPage()
        {
            #region Bg...
            if ((int)appContext.CurrentMode == ValueTable.GetInt32(42283) || (int)appContext.CurrentMode == ValueTable.GetInt32(42287))
            {
                if (documentText == null || documentText.Length == 0)
                {
                    new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42291)], MessageDialog.MessageKind.Warning);
                    return false;
                }

                // The value in enableCombo chooses the divisor: two specific table values switch
                // gmcdNumberMax from its default table value to a second one.
                int tMaxDigital = System.Convert.ToInt16(enableCombo.EditValue);
                double gmcdNumberMax = ValueTable.GetDouble(42303);
                if (tMaxDigital == ValueTable.GetInt32(42311) || tMaxDigital == ValueTable.GetInt32(42315))
                {
                    gmcdNumberMax = ValueTable.GetDouble(42319);
                }

                string tNumberError = "";
                // The text is split on a single character whose code comes from the table, so each
                // piece is parsed on its own.
                string[] tTabString = documentText.Split((char)ValueTable.GetInt32(42335));
                bool tBetterParse;

                for (int i = 0; i < tTabString.Length; i += 1)
                {
                    double tNum = NumberParser.Parse(tTabString[i], out tBetterParse);
                    // Only pieces whose parse flag comes back false go through the check below;
                    // pieces with a true flag are accepted as they are.
                    if (!tBetterParse)
                    {
                        // The scaled number passes when its remainder by gmcdNumberMax is
                        // approximately equal to a table value; the approximate comparison keeps
                        // floating-point rounding from rejecting a value that is close enough.
                        tNum *= ValueTable.GetDouble(42343);

                        if (!AngleConverter.IsApproximately(tNum % gmcdNumberMax, ValueTable.GetDouble(42351)))
                        {
                            if (tNumberError.Length > 0)
                            {// Si on a déjà un autre numéro erroné, alors on ajoute un séparateur avant le suivant
                                tNumberError += StringTable.GetString(39865);
                            }
                            // Example: if pieces "x" and "y" both fail, tNumberError becomes "x",
                            // then the separator string from StringTable, then "y".
                            tNumberError += tTabString[i];
                        }
                    }
                }
                if (tNumberError.Length > 0)
                {// Des numéros entrés sont erronés
                    // The warning joins the resource message, the primary separator, and the
                    // rejected pieces wrapped between two strings from StringTable.
                    new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42379)] + Separators.Primary + StringTable.GetString(9721) + tNumberError + StringTable.GetString(39870), MessageDialog.MessageKind.Warning);
                    return false;
                }
                return true;
            }
            return true;
            #endregion
        }
        /// <summary>
        /// Walks the text one character at a time. It returns false at the first character that
        /// falls outside an inclusive code range from the table, unless that character equals one
        /// extra allowed code. An empty string returns true because the loop never runs.
        /// </summary>
        private bool IsSimpleIdentifier(string text)
        {
            bool tValid = true;
            int tChar;
            for (int i = 0; i < text.Length; i += 1)
            {
                tChar = text[i];
                if (tChar < ValueTable.GetInt32(42423) || tChar > ValueTable.GetInt32(42427))
                {
                    if (tChar != ValueTable.GetInt32(42431))
                    {
                        tValid = false;
                        break;
                    }
                }
            }
            return tValid;
        }

        private FixMode SelectedFormat
        {
            get
            {
                // The controls are tested from InputControl05 down to InputControl01, so if
                // several are checked the highest-numbered one wins. When none is checked, a sixth
                // table value is returned. Both navigation switches depend on this result.
                if (InputControl05.Checked == true)
                {
                    return (FixMode)ValueTable.GetInt32(42447);
                }
                else if (InputControl04.Checked == true)
                {
                    return (FixMode)ValueTable.GetInt32(42451);
                }
                else if (InputControl03.Checked == true)
                {
                    return (FixMode)ValueTable.GetInt32(42455);
                }
                else if (InputControl02.Checked == true)
                {
                    return (FixMode)ValueTable.GetInt32(42459);
                }
                else if (InputControl01.Checked == true)
                {
                    return (FixMode)ValueTable.GetInt32(42463);
                }
                else
                {
                    return (FixMode)ValueTable.GetInt32(42467);
                }
            }
        }

        /// <summary>
        /// La page choisie.
        /// </summary>
        private LookupKey SelectedPage
        {
            get
            {
                if (pageCombo.SelectedItem != null)
                {
                    // The item's Value is cast directly, so every item placed in pageCombo must
                    // carry a LookupKey or this cast throws; the property returns null when
                    // nothing is selected.
                    return (LookupKey)((ComboBoxItem)pageCombo.SelectedItem).Value;
                }
                return null;
            }
        }
        /// <summary>
        /// La mise en page choisie.
        /// </summary>
        private ExtendedLookupKey SelectedLayout
        {
            get
            {
                if (layoutCombo.SelectedItem != null)
                {
                    // Returns null when nothing is selected; OnSourceChanged relies on that null
                    // to hide the path panel.
                    return (ExtendedLookupKey)((ComboBoxItem)layoutCombo.SelectedItem).Value;
                }
                return null;
            }
        }
        /// <summary>
        /// This property and the five below share one pattern: cast the selected item's Value, or
        /// return a table default when nothing is selected.
        /// </summary>
        private TrackingState SelectedCategory
        {
            get
            {
                if (buttonField.SelectedItem != null)
                {
                    return (TrackingState)((ComboBoxItem)buttonField.SelectedItem).Value;
                }
                return (TrackingState)ValueTable.GetInt32(42471);
            }
        }
        private CorrectionFormat SelectedOwner
        {
            get
            {
                if (widthField.SelectedItem != null)
                {
                    return (CorrectionFormat)((ComboBoxItem)widthField.SelectedItem).Value;
                }
                return (CorrectionFormat)ValueTable.GetInt32(42475);
            }
        }

        private CorrectionFormat SelectedRegion
        {
            get
            {
                if (taxRateField.SelectedItem != null)
                {
                    return (CorrectionFormat)((ComboBoxItem)taxRateField.SelectedItem).Value;
                }
                return (CorrectionFormat)ValueTable.GetInt32(42479);
            }
        }
        private CorrectionFormat HeightMode
        {
            get
            {
                if (reviewField.SelectedItem != null)
                {
                    return (CorrectionFormat)((ComboBoxItem)reviewField.SelectedItem).Value;
                }
                return (CorrectionFormat)ValueTable.GetInt32(42483);
            }
        }

        private short SelectedYear
        {
            get
            {
                if (nameField.SelectedItem != null)
                {
                    // Unboxing to short only works if the stored Value is a boxed short; a boxed
                    // int here would throw InvalidCastException.
                    return (short)((ComboBoxItem)nameField.SelectedItem).Value;
                }
                return (short)ValueTable.GetInt32(42487);
            }
        }
        private short SelectedMonth
        {
            get
            {
                if (currencyField.SelectedItem != null)
                {
                    return (short)((ComboBoxItem)currencyField.SelectedItem).Value;
                }
                return (short)ValueTable.GetInt32(42491);
            }
        }

        #endregion

        #region sub
        /// <summary>
        /// Ajoute un élément à la ComboBox.
        /// </summary>
        private void AddComboItem(OwnerDrawImageComboBox tcbTypeBD, string tsDescription, object tilType)
        {
            // The Value stored on the item is what the Selected properties cast back later, so its
            // runtime type must match the property that reads that combo.
            ImageComboBoxItem t = new ImageComboBoxItem();
            t.Description = tsDescription;
            t.Value = tilType;
            int i = tcbTypeBD.Properties.Items.Add(t);
        }

        private void UpdateControlsEnabled()
        {
            // Each switch enables its own label and input pair, so a disabled field cannot be
            // edited while its switch is off. OnRefreshClicked calls this method.
            Label08.Enabled = archiveSwitch.IsOn;
            descriptionEdit.Enabled = archiveSwitch.IsOn;
            Label07.Enabled = archiveSwitch.IsOn;
            titleEdit.Enabled = archiveSwitch.IsOn;
            Label17.Enabled = reviewSwitch.IsOn;
            quantitySpin.Enabled = reviewSwitch.IsOn;
            Label20.Enabled = taxSwitch.IsOn;
            discountSpin.Enabled = taxSwitch.IsOn;
            Label36.Enabled = previewSwitch.IsOn;
            previewCountSpin.Enabled = previewSwitch.IsOn;
            Label35.Enabled = previewSwitch.IsOn;
            previewEdit.Enabled = previewSwitch.IsOn;
        }

        /// <summary>
        /// Gestion des onglets.
        /// </summary>
        private void OnPageChanged(object sender, EventArgs e)
        {
            if (mainTabs.SelectedTabPage == summaryTab)
            {
                if (listHost.ListBox.SelectedItem != null)
                {
                    // The wizard works on a copy obtained from DeepCopy rather than on the list
                    // item itself. The current documentText is written into the copy's metadata
                    // before UpdateLayout runs. If no item is selected, the tab does not change.
                    document = ((CharacterRecord)listHost.ListBox.SelectedItem).DeepCopy();
                    if (document != null)
                    {
                        document.Metadata.Text = documentText;

                        mainTabs.SelectedTabPage = mainTab;
                        UpdateLayout();

                    }
                }
            }
            else if (mainTabs.SelectedTabPage == mainTab)
            {
                // Leaving mainTab runs EnsureCheckedOption and then FillAllComboBoxes before
                // secondaryTab is shown.
                EnsureCheckedOption();
                FillAllComboBoxes();

                mainTabs.SelectedTabPage = secondaryTab;

            }
            else if (mainTabs.SelectedTabPage == secondaryTab)
            {
                FixMode tMode = SelectedFormat;
                // When the form is not read-only, an info dialog is shown for two table-selected
                // formats before the branch tab is chosen.
                if (isReadOnly == false)
                {
                    if ((int)tMode == ValueTable.GetInt32(42495) || (int)tMode == ValueTable.GetInt32(42499))
                    {
                        ShowInfoDialog();
                    }
                }
                // None goes straight to thirdTab; Dgps first loads settings into the controls,
                // then opens optionsTab; Float opens attachmentsTab; Single and Fixed open
                // historyTab. A format outside these cases leaves the tab unchanged.
                switch (SelectedFormat)
                {
                    case FixMode.None:
                        mainTabs.SelectedTabPage = thirdTab;
                        break;
                    case FixMode.Dgps:
                        LoadSettingsIntoControls();
                        mainTabs.SelectedTabPage = optionsTab;
                        break;
                    case FixMode.Float:
                        mainTabs.SelectedTabPage = attachmentsTab;
                        break;
                    case FixMode.Single:
                    case FixMode.Fixed:
                        mainTabs.SelectedTabPage = historyTab;
                        break;
                }
            }
            else if (mainTabs.SelectedTabPage == historyTab)
            {
                if (ValidateSourcePage() == true)
                {
                    mainTabs.SelectedTabPage = thirdTab;
                }
            }
            else if (mainTabs.SelectedTabPage == optionsTab || mainTabs.SelectedTabPage == attachmentsTab)
            {
                if (ValidateOptionsPage())
                {
                    mainTabs.SelectedTabPage = thirdTab;
                }
            }
            else if (mainTabs.SelectedTabPage == thirdTab)
            {
                // Whether InputControl07 is checked decides if notesTab is shown before
                // EditNewEntry; leaving notesTab always ends in EditNewEntry.
                if (InputControl07.Checked)
                {
                    mainTabs.SelectedTabPage = notesTab;
                }
                else
                {
                    EditNewEntry();
                }
            }
            else if (mainTabs.SelectedTabPage == notesTab)
            {
                EditNewEntry();
            }
        }

        /// <summary>
        /// Mirrors the forward routes step by step; summaryTab has no back step.
        /// </summary>
        private void OnBackClicked(object sender, EventArgs e)
        {
            if (mainTabs.SelectedTabPage == mainTab)
            {
                mainTabs.SelectedTabPage = summaryTab;
            }
            else if (mainTabs.SelectedTabPage == secondaryTab)
            {
                mainTabs.SelectedTabPage = mainTab;
            }
            else if (mainTabs.SelectedTabPage == optionsTab || mainTabs.SelectedTabPage == historyTab || mainTabs.SelectedTabPage == attachmentsTab)
            {
                mainTabs.SelectedTabPage = secondaryTab;
            }
            else if (mainTabs.SelectedTabPage == thirdTab)
            {
                // Uses the same SelectedFormat cases as the forward switch, so the two switches
                // must stay in step or Back would return to a different branch than the one the
                // user came through.
                switch (SelectedFormat)
                {
                    case FixMode.None:
                        mainTabs.SelectedTabPage = secondaryTab;
                        break;
                    case FixMode.Dgps:
                        mainTabs.SelectedTabPage = optionsTab;
                        break;
                    case FixMode.Float:
                        mainTabs.SelectedTabPage = attachmentsTab;
                        break;
                    case FixMode.Single:
                    case FixMode.Fixed:
                        mainTabs.SelectedTabPage = historyTab;
                        break;
                }
            }
            else if (mainTabs.SelectedTabPage == notesTab)
            {
                mainTabs.SelectedTabPage = thirdTab;
            }
        }

        /// <summary>
        /// Met à jour l'état des contrôles.
        /// </summary>
        private void OnRefreshClicked(object sender, EventArgs e)
        {
            UpdateControlsEnabled();
        }
        private void OnSourceChanged(object sender, EventArgs e)
        {
            // Changing the source always clears the path. The path panel and button row are shown
            // only when a layout is selected and its Kind equals a table value. Hiding the panel
            // also makes ValidateSourcePage skip its path check.
            pathEdit.Text = "";
            bool teRain = ((SelectedLayout == null || (int)SelectedLayout.Kind != ValueTable.GetInt32(42711)) ? false : true);
            pathPanel.Visible = teRain;
            buttonRow.Visible = teRain;
        }
        private void OnBrowseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The selected text is parsed before the dialog is built from a working copy of the
            // document, the current path and the current linkRecords.
            ParseSelectedText();
            LookupForm2 tResult = null;
            // The finally block disposes the dialog whether ShowDialog returns or throws; tResult
            // stays null if the constructor throws, which is why it is checked before Dispose.
            try
            {
                // on affiche le dialogue
                tResult = new LookupForm2(appContext, CreateWorkingCopy(document), pathEdit.Text, linkRecords);
                if (tResult.ShowDialog() == DialogResult.OK)
                {
                    // Récupération des entrées choisies
                    linkRecords = tResult.Entries;

                    // On OK, the returned entries replace linkRecords and are saved under the
                    // layout combo's text; pathEdit only changes when an entry was actually
                    // chosen.
                    IItemStore.SaveRecords(layoutCombo.Text, linkRecords);
                    if (tResult.SelectedEntry != null)
                    {
                        pathEdit.Text = tResult.SelectedEntry.Key;
                    }
                }
            }
            finally
            {
                // on libère la mémoire du dialogue
                if (tResult != null)
                {
                    tResult.Dispose();
                }
            }
        }
        #endregion
    }
}
