/*
 * A modal picker that shows NameBundle entries in an owner-drawn list box, lets the user filter
 * them by key, and closes with OK so the caller can read SelectedEntry. The constructor builds the
 * controls, applies localized texts, copies the caller's list into the display list _SortedSGFiles
 * and preselects the entry whose Key matches the given ID. Refresh asks for confirmation, then
 * clears _SortedSGFiles in place and lets the parser refill it, with ShowLog passed as the
 * progress callback. Filtering fills a second list of copies and switches the list box's
 * DataSource between that list and the display list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    public class LookupForm2 : BaseForm
    {
        #region '기본'

        /// <summary>
        /// Used only by the refresh handler, which calls TryReadSegments with _Model.Position to
        /// refill the display list.
        /// </summary>
        private RecordParserBase _TSF;
        private CharacterRecord _Model;

        /// <summary>
        /// 선택된 SG File Info 를 가져온다.
        /// </summary>
        public NameBundle SelectedEntry
        {
            get
            {
                // SelectedItem comes from whichever list is the DataSource, so while a filter is
                // active this returns a copy held in _SGFileInfoList, not an element of Entries.
                if (_LstBox_SGFilesOnServer.SelectedItem != null)
                    return (NameBundle)_LstBox_SGFilesOnServer.SelectedItem;

                return null;
            }
        }

        #endregion
        #region '변수'


        /// <summary>
        /// The caller's list; it is only read here, once, when Load_BasicData copies it.
        /// </summary>
        private List<NameBundle> _SGFileInfoListOnRemote;
        /// <summary>
        /// Rebuilt from scratch by FilterByName on each non-empty filter text, holding DeepCopy
        /// results of matching display entries.
        /// </summary>
        private List<NameBundle> _SGFileInfoList;
        /// <summary>
        /// Bound as the list box DataSource and exposed as Entries; refresh clears and refills this
        /// same instance, so the binding and the property keep pointing at it.
        /// </summary>
        private List<NameBundle> _SortedSGFiles;
        private string _CurrentModelSGFileID;
        /// <summary>
        /// Holds the text the progress bar shows; ShowLog writes it and CustomDisplayText reads it.
        /// </summary>
        private String _LogData;
        /// <summary>
        /// Localized lines read by LanguageManagment and the refresh handler; it must contain
        /// enough lines for every index they use, at least up to 97.
        /// </summary>
        string[] _MessageStringArr;
        #endregion

        #region '외부 참조 변수'


        /// <summary>
        /// 목록에 표시되는 파일 정보 목록
        /// </summary>
        public List<NameBundle> 
            Entries => _SortedSGFiles;
       
        #endregion

        /// <summary>
        /// 외부 지정변수로 초기화한다.
        /// </summary>
        /// <param name="tsf"></param>
        /// <param name="model"></param>
        /// <param name="currModelSGFileID"></param>
        /// <param name="sgFileInfoListOnRemote"></param>
        public LookupForm2(
            RecordParserBase tsf,
            CharacterRecord model,
            string currModelSGFileID,
            List<NameBundle> sgFileInfoListOnRemote)
        {
            // Must run first: every later step touches controls that exist only after this call.
            InitializeComponent();

            // Loaded before LanguageManagment, which indexes into this array.
            _MessageStringArr = LineSplitter.GetLines(ValueTable.GetInt(52419));
            LanguageManagment();

            _TSF = tsf;
            _Model = model;

            _CurrentModelSGFileID = currModelSGFileID;
            _SGFileInfoListOnRemote = sgFileInfoListOnRemote;

            _SortedSGFiles = new List<NameBundle>();         // 목록에 표시할 SG 파일 목록 (사본)
            _SGFileInfoList = new List<NameBundle>();         // 필터된 SG 파일 목록 

            // These handlers are attached here and detached in FormClosed, while the filter-box
            // and button handlers are wired inside InitializeComponent.
            _LstBox_SGFilesOnServer.DrawItem += _LstBox_SGFilesOnServer_DrawItem;
            _LstBox_SGFilesOnServer.DoubleClick += _LstBox_SGFilesOnServer_DoubleClick;
            _TP_ProgressBar.CustomDisplayText += _TP_ProgressBar_CustomDisplayText;

            // Runs last because it needs the remote list, the current ID and the empty display
            // list assigned above.
            Load_BasicData();
        }

        /// <summary>
        /// 언어 설정
        /// </summary>
        private void LanguageManagment()
        {
            Text = _MessageStringArr[89];
            _LBL_Filter.Text = _MessageStringArr[ValueTable.GetInt(51055)];
            _BTN_Cancel.Text = _MessageStringArr[93];
            _BTN_Down.Text = _MessageStringArr[94];
            _BTN_ModelFilter.Text = _MessageStringArr[ValueTable.GetInt(51063)];
            _BTN_Refesh.Text = _MessageStringArr[97];
        }

        /// <summary>
        /// 창이 닫힐 때 이벤트 연결을 해제한다.
        /// </summary>
        private void LookupForm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            _LstBox_SGFilesOnServer.DrawItem -= _LstBox_SGFilesOnServer_DrawItem;
            _LstBox_SGFilesOnServer.DoubleClick -= _LstBox_SGFilesOnServer_DoubleClick;
            _TP_ProgressBar.CustomDisplayText -= _TP_ProgressBar_CustomDisplayText;
        }


        /// <summary>
        /// 최초 시작한다.
        /// </summary>
        private void Load_BasicData()
        {
            // Tag 0 means the filter panel is hidden; _BTN_ModelFilter_Click flips it between 0
            // and 1.
            _BTN_ModelFilter.Tag = 0;
            _P_Filter.Visible = false;

            // The display list receives DeepCopy results, not the caller's objects, in the same
            // order as the source list.
            foreach (var info in _SGFileInfoListOnRemote)
            {
                _SortedSGFiles.Add(info.DeepCopy());
            }

            _LstBox_SGFilesOnServer.DataSource = _SortedSGFiles;
            // Compares keys in the remote list but selects the copy at the same index; this works
            // because the copies were appended in order. Only the first match is selected, and
            // with no match the list box keeps its default selection.
            for (int i = 0; i < _SortedSGFiles.Count; i++)
            {
                if (_SGFileInfoListOnRemote[i].Key == _CurrentModelSGFileID)
                {
                    _LstBox_SGFilesOnServer.SelectedItem = _SortedSGFiles[i];
                    if (_LstBox_SGFilesOnServer.SelectedItem != null)
                    {
                        // Scrolls the preselected row into view, and only when the selection was
                        // actually accepted.
                        _LstBox_SGFilesOnServer.MakeItemVisible(i);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// SG File 목록 정보를 그린다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _LstBox_SGFilesOnServer_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            if (e != null)
            {
                if (e.Item != null)
                {
                    var info = (NameBundle)e.Item;
                    // Each row is drawn by hand. The fill is highlighted when the row is selected,
                    // a light gray line marks the top edge of every row except the first, and a
                    // 33x39 icon sits at X+3, Y+2. For bounds X=0 and width 400: the key is drawn
                    // at X=37, bold and 2 points larger; First at X=157 on the top line; Last at
                    // X=157, Y+20; Middle is right-aligned with its rectangle shifted left 10,
                    // ending at 390; Suffix is shifted left 90, ending at 310 on the second line.
                    var rect = e.Bounds;


                    // 선택되었을 경우 강조해서 표시한다.
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(75, 0, 120)), e.Bounds);
                    else
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(ValueTable.GetInt(51115), ValueTable.GetInt(51119), ValueTable.GetInt(51123))), e.Bounds);


                    // 구분선 표시, 위쪽에 라인을 그린다.
                    if (e.Index > 0)   //  첫째 항목에는 그리지 않는다.
                        e.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(rect.X, rect.Top), new Point(rect.X + rect.Width, rect.Top));


                    //  아이콘 표시
                    Point imgPos = new Point(e.Bounds.X + 3, e.Bounds.Y + 2);
                    e.Graphics.DrawImage(_SGIcons.Images[0], imgPos.X, imgPos.Y, 33, 39);


                    // 키 표시
                    Font drawFont = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size + 2, FontStyle.Bold);
                    StringFormat drawFormat = new StringFormat();
                    Rectangle drawRect = e.Bounds;
                    drawRect.X = drawRect.X + 37;
                    drawRect.Y = drawRect.Y + 2;
                    e.Graphics.DrawString(info.Key, drawFont, Brushes.Black, drawRect, drawFormat);


                    // 첫째 정보 표시
                    drawFont = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size);
                    drawFormat = new StringFormat();
                    drawRect = e.Bounds;
                    drawRect.X = drawRect.X + 37 + 120;
                    drawRect.Y = drawRect.Y + 2;
                    e.Graphics.DrawString(info.First, drawFont, Brushes.DarkSlateGray, drawRect, drawFormat);


                    // 가운데 정보 표시 (오른쪽 정렬)
                    drawFont = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, FontStyle.Bold);
                    drawFormat = new StringFormat() { Alignment = StringAlignment.Far };
                    drawRect = e.Bounds;
                    drawRect.X = drawRect.X - 10;
                    drawRect.Y = drawRect.Y + 2;
                    e.Graphics.DrawString(info.Middle, drawFont, Brushes.DarkSlateGray, drawRect, drawFormat);


                    // 마지막 정보 표시
                    drawFont = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size);
                    drawFormat = new StringFormat();
                    drawRect = e.Bounds;
                    drawRect.X = drawRect.X + 37 + 120;
                    drawRect.Y = drawRect.Y + 20;
                    e.Graphics.DrawString(info.Last, drawFont, Brushes.DarkSlateGray, drawRect, drawFormat);


                    // 접미 정보 표시 (오른쪽 정렬)
                    drawFont = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, FontStyle.Bold);
                    drawFormat = new StringFormat() { Alignment = StringAlignment.Far };
                    drawRect = e.Bounds;
                    drawRect.X = drawRect.X - 90;
                    drawRect.Y = drawRect.Y + 20;
                    e.Graphics.DrawString(info.Suffix, drawFont, Brushes.DarkSlateGray, drawRect, drawFormat);

                    // Marks the row as painted so the list box skips its default drawing.
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// MODEL 의 선택을 확인하고 창을 닫는다.
        /// </summary>
        private void _LstBox_SGFilesOnServer_DoubleClick(object sender, EventArgs e)
        {
            // Double-click confirms only when a row is selected; otherwise it does nothing.
            if (_LstBox_SGFilesOnServer.SelectedItem != null)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// MODEL 을 다운로드 한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BTN_Down_Click(object sender, EventArgs e)
        {
            // Returns OK whether or not a row is selected, so after this button the caller can get
            // null from SelectedEntry.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 창을 그냥 닫음
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BTN_Cancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set; a modal form closed this way reports Cancel to ShowDialog.
            Close();
        }

        /// <summary>
        /// 목록을 갱신함.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BTN_Refesh_Click(object sender, EventArgs e)
        {
            // 확인 메시지 구성
            string[] confirmParts = new string[ValueTable.GetInt(51227)];
            // The confirmation text is assembled from parts whose slot positions come from
            // ValueTable, then joined with string.Concat in array order.
            confirmParts[ValueTable.GetInt(51231)] = _MessageStringArr[ValueTable.GetInt(51235)];
            confirmParts[ValueTable.GetInt(51239)] = Separators.Delimiter;
            confirmParts[ValueTable.GetInt(51243)] = StringTable.Get(4874);
            confirmParts[ValueTable.GetInt(51247)] = _MessageStringArr[ValueTable.GetInt(51251)];
            confirmParts[ValueTable.GetInt(51255)] = StringTable.Get(589);

            var mdl = new MessageDialog(null, string.Concat(confirmParts), (MessageDialog.MessageKind)ValueTable.GetInt(51259));
            DialogResult answer = mdl.ShowDialog();
            // The same answer is used twice: here to decide whether to refresh at all, and in the
            // TryReadSegments call to pick its boolean argument.
            if ((int)answer != ValueTable.GetInt(51263))
            {
                ShowLog("", ValueTable.GetInt(51267));

                // Hides the command links and shows the progress panel; the finally block undoes
                // this even if the read throws.
                this.DisableAll(true);
                try
                {
                    // Cleared in place rather than replaced, so the list box binding and Entries
                    // see the refilled content.
                    _SortedSGFiles.Clear();
                    Application.UseWaitCursor = true;
                    // ShowLog is passed as the progress callback; each call updates the bar text
                    // and position and repaints the list.
                    var bRefesh = _TSF.TryReadSegments(_Model.Position, true, _SortedSGFiles, (int)answer == ValueTable.GetInt(51283), ShowLog);

                    Application.UseWaitCursor = false;
                    if (bRefesh)
                    {
                        ShowLog(StringTable.Get(46046), ValueTable.GetInt(51291));
                        new MessageDialog(null, _MessageStringArr[ValueTable.GetInt(51295)], (MessageDialog.MessageKind)ValueTable.GetInt(51299));
                        // Returns early on success, but the finally block still re-enables the
                        // controls.
                        return;
                    }

                    new MessageDialog(null, _MessageStringArr[ValueTable.GetInt(51303)], (MessageDialog.MessageKind)ValueTable.GetInt(51307));
                }
                finally
                {
                    this.DisableAll(false);
                    Application.UseWaitCursor = false;
                }
            }

        }


        private void _TB_Filter_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            FilterByName();
        }
        private void _TB_Filter_EditValueChanged(object sender, EventArgs e)
        {
            FilterByName();
        }
        /// <summary>
        /// Matches case-insensitively on Key by upper-casing both sides after trimming the filter.
        /// For example, " ab " becomes "AB" and matches the key "xAbc". An empty or all-space
        /// filter restores the display list. Both edit events call this, so it can run more than
        /// once per keystroke.
        /// </summary>
        private void FilterByName()
        {
            bool isFilterText = false;

            _LstBox_SGFilesOnServer.BeginUpdate();
            try
            {
                String filterText = _TB_Filter.Text.Trim().ToUpper();
                isFilterText = filterText.Length > 0;
                if (isFilterText)
                {
                    _SGFileInfoList.Clear();
                    foreach (var item in _SortedSGFiles)
                    {
                        if (item.Key.ToUpper().IndexOf(filterText) >= 0)
                        {
                            _SGFileInfoList.Add(item.DeepCopy());
                        }
                    }
                }
            }
            finally
            {
                // The DataSource is swapped after EndUpdate, inside finally, so the list is
                // rebound even if matching throws.
                _LstBox_SGFilesOnServer.EndUpdate();
                if (isFilterText)
                {
                    _LstBox_SGFilesOnServer.DataSource = _SGFileInfoList;
                }
                else
                {
                    _LstBox_SGFilesOnServer.DataSource = _SortedSGFiles;
                }
            }
        }

        #region '전체 비활성화'
        /// <summary>
        /// 전체 비활성화
        /// </summary>
        /// <param name="bAll"></param>
        private void DisableAll(bool bAll)
        {
            // BeginUpdate and EndUpdate are paired by the true and false calls that the refresh
            // handler makes in its try/finally.
            if (bAll)
            {
                _LstBox_SGFilesOnServer.BeginUpdate();
                _P_Progress.Visible = true;
            }
            else
            {
                _LstBox_SGFilesOnServer.EndUpdate();
                _P_Progress.Visible = false;
            }
            // The command links and separator panels are visible only while the dialog is not
            // disabled.
            _BTN_Down.Visible = bAll != true;
            _BTN_Cancel.Visible = bAll != true;
            _BTN_Refesh.Visible = bAll != true;
            _BTN_ModelFilter.Visible = bAll != true;
            _P_SplitFilter.Visible = bAll != true;
            _P_SplitDown.Visible = bAll != true;
        }
        #endregion
        #region '로그보여주기'

        /// <summary>
        /// The text takes effect through CustomDisplayText when the bar redraws; Refresh then
        /// repaints the list box so newly read entries appear during the read.
        /// </summary>
        private void ShowLog(string pLogData, int pPos)
        {
            _LogData = pLogData;
            _TP_ProgressBar.Position = pPos;

            _LstBox_SGFilesOnServer.Refresh();
        }

        private void _TP_ProgressBar_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Replaces the bar's default percentage text with the last message given to ShowLog.
            e.DisplayText = _LogData;
        }
        #endregion
        #region '필터'

        /// <summary>
        /// 필터보이기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BTN_ModelFilter_Click(object sender, EventArgs e)
        {
            // Tag holds a boxed int. Convert.ToInt32 reads it, and the direct cast below works
            // because only int values are ever stored.
            if (Convert.ToInt32(_BTN_ModelFilter.Tag) == 0)
            {
                _BTN_ModelFilter.Tag = Convert.ToInt32(1);
                // A dark text color marks the filter as open.
                _BTN_ModelFilter.Appearance.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            }
            else
            {
                _BTN_ModelFilter.Tag = Convert.ToInt32(0);
                _BTN_ModelFilter.Appearance.ForeColor = System.Drawing.Color.White;
            }

            _P_Filter.Visible = (int)_BTN_ModelFilter.Tag == 1;
            if (_P_Filter.Visible == true)
            {
                _TB_Filter.Focus();
            }
            else 
            {
                // Clearing the text raises the filter edit events, which run FilterByName with
                // empty text and bind the full display list again.
                _TB_Filter.EditValue = "";
            }
        }
        #endregion

        #region '디자이너'

        private System.ComponentModel.IContainer components;
        private Panel _P_Bottom;
        private Panel _P_Operation;
        private HoverLinkLabel _BTN_ModelFilter;
        private Panel _P_SplitFilter;
        private HoverLinkLabel _BTN_Refesh;
        private HoverLinkLabel _BTN_Cancel;
        private DevExpress.Utils.ImageCollection _SGIcons;
        private HoverLinkLabel _BTN_Down;
        private Panel _P_SplitDown;
        private Panel _P_List;
        private StyledListBox _LstBox_SGFilesOnServer;
        private Panel _P_Progress;
        private ProgressBarControl _TP_ProgressBar;
        private Panel _P_Filter;
        private Panel _P_FilterBox;
        private Panel _P_FilterText;
        private TextEdit _TB_Filter;
        private HoverLinkLabel _LBL_Filter;

        /// <summary>
        /// Disposing the components container also disposes _SGIcons, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Docking, sizes, padding, fonts and names come from ValueTable
        /// and StringTable lookups, and the filter box and the four command links are wired to
        /// their handlers here. BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup
        /// so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupForm2));
            _SGIcons = new DevExpress.Utils.ImageCollection(components);
            _P_List = new Panel();
            _LstBox_SGFilesOnServer = new StyledListBox();
            _P_Filter = new Panel();
            _P_FilterBox = new Panel();
            _P_FilterText = new Panel();
            _TB_Filter = new TextEdit();
            _LBL_Filter = new HoverLinkLabel();
            _P_Bottom = new Panel();
            _P_Operation = new Panel();
            _P_Progress = new Panel();
            _TP_ProgressBar = new ProgressBarControl();
            _BTN_Down = new HoverLinkLabel();
            _P_SplitDown = new Panel();
            _BTN_ModelFilter = new HoverLinkLabel();
            _P_SplitFilter = new Panel();
            _BTN_Refesh = new HoverLinkLabel();
            _BTN_Cancel = new HoverLinkLabel();
            ((System.ComponentModel.ISupportInitialize)_SGIcons).BeginInit();
            _P_List.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_LstBox_SGFilesOnServer).BeginInit();
            _P_Filter.SuspendLayout();
            _P_FilterBox.SuspendLayout();
            _P_FilterText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_TB_Filter.Properties).BeginInit();
            _P_Bottom.SuspendLayout();
            _P_Operation.SuspendLayout();
            _P_Progress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_TP_ProgressBar.Properties).BeginInit();
            SuspendLayout();
            // 
            // _SGIcons
            // 
            _SGIcons.ImageSize = new Size(ValueTable.GetInt(51387), ValueTable.GetInt(51391));
            _SGIcons.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(StringTable.Get(6921));
            _SGIcons.Images.SetKeyName(ValueTable.GetInt(51395), StringTable.Get(46055));
            // 
            // _P_List
            // 
            _P_List.Controls.Add(_LstBox_SGFilesOnServer);
            _P_List.Dock = (DockStyle)ValueTable.GetInt(51399);
            _P_List.Location = new Point(ValueTable.GetInt(51403), ValueTable.GetInt(51407));
            _P_List.Name = StringTable.Get(2669);
            _P_List.Padding = new Padding(ValueTable.GetInt(51411));
            _P_List.Size = new Size(ValueTable.GetInt(51415), ValueTable.GetInt(51419));
            _P_List.TabIndex = ValueTable.GetInt(51423);
            // 
            // _LstBox_SGFilesOnServer
            // 
            _LstBox_SGFilesOnServer.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51427));
            _LstBox_SGFilesOnServer.Appearance.Options.UseFont = ValueTable.GetInt(51431) != 0;
            _LstBox_SGFilesOnServer.Dock = (DockStyle)ValueTable.GetInt(51435);
            _LstBox_SGFilesOnServer.ItemHeight = ValueTable.GetInt(51439);
            _LstBox_SGFilesOnServer.Location = new Point(ValueTable.GetInt(51443), ValueTable.GetInt(51447));
            _LstBox_SGFilesOnServer.Name = StringTable.Get(46080);
            _LstBox_SGFilesOnServer.SelectionMode = (SelectionMode)ValueTable.GetInt(51451);
            _LstBox_SGFilesOnServer.Size = new Size(ValueTable.GetInt(51455), ValueTable.GetInt(51459));
            _LstBox_SGFilesOnServer.TabIndex = ValueTable.GetInt(51463);
            // 
            // _P_Filter
            // 
            _P_Filter.BackColor = Color.DimGray;
            _P_Filter.Controls.Add(_P_FilterBox);
            _P_Filter.Dock = (DockStyle)ValueTable.GetInt(51467);
            _P_Filter.Location = new Point(ValueTable.GetInt(51471), ValueTable.GetInt(51475));
            _P_Filter.Margin = new Padding(ValueTable.GetInt(51479));
            _P_Filter.Name = StringTable.Get(46107);
            _P_Filter.Padding = new Padding(ValueTable.GetInt(51483), ValueTable.GetInt(51487), ValueTable.GetInt(51491), ValueTable.GetInt(51495));
            _P_Filter.Size = new Size(ValueTable.GetInt(51499), ValueTable.GetInt(51503));
            _P_Filter.TabIndex = ValueTable.GetInt(51507);
            // 
            // _P_FilterBox
            // 
            _P_FilterBox.BackColor = Color.DimGray;
            _P_FilterBox.Controls.Add(_P_FilterText);
            _P_FilterBox.Controls.Add(_LBL_Filter);
            _P_FilterBox.Dock = (DockStyle)ValueTable.GetInt(51511);
            _P_FilterBox.Location = new Point(ValueTable.GetInt(51515), ValueTable.GetInt(51519));
            _P_FilterBox.Name = StringTable.Get(1975);
            _P_FilterBox.Padding = new Padding(ValueTable.GetInt(51523), ValueTable.GetInt(51527), ValueTable.GetInt(51531), ValueTable.GetInt(51535));
            _P_FilterBox.Size = new Size(ValueTable.GetInt(51539), ValueTable.GetInt(51543));
            _P_FilterBox.TabIndex = ValueTable.GetInt(51547);
            // 
            // _P_FilterText
            // 
            _P_FilterText.Controls.Add(_TB_Filter);
            _P_FilterText.Dock = (DockStyle)ValueTable.GetInt(51551);
            _P_FilterText.Location = new Point(ValueTable.GetInt(51555), ValueTable.GetInt(51559));
            _P_FilterText.Name = StringTable.Get(1988);
            _P_FilterText.Padding = new Padding(ValueTable.GetInt(51563), ValueTable.GetInt(51567), ValueTable.GetInt(51571), ValueTable.GetInt(51575));
            _P_FilterText.Size = new Size(ValueTable.GetInt(51579), ValueTable.GetInt(51583));
            _P_FilterText.TabIndex = ValueTable.GetInt(51587);
            // 
            // _TB_Filter
            // 
            _TB_Filter.Dock = (DockStyle)ValueTable.GetInt(51591);
            _TB_Filter.Location = new Point(ValueTable.GetInt(51595), ValueTable.GetInt(51599));
            _TB_Filter.Name = StringTable.Get(46126);
            _TB_Filter.Size = new Size(ValueTable.GetInt(51603), ValueTable.GetInt(51607));
            _TB_Filter.TabIndex = ValueTable.GetInt(51611);
            _TB_Filter.EditValueChanged += new EventHandler(_TB_Filter_EditValueChanged);
            _TB_Filter.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(_TB_Filter_EditValueChanging);
            // 
            // _LBL_Filter
            // 
            _LBL_Filter.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51615), (FontStyle)ValueTable.GetInt(51619));
            _LBL_Filter.Appearance.ForeColor = Color.White;
            _LBL_Filter.Appearance.Options.UseFont = ValueTable.GetInt(51623) != 0;
            _LBL_Filter.Appearance.Options.UseForeColor = ValueTable.GetInt(51627) != 0;
            _LBL_Filter.AppearanceDisabled.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51631), (FontStyle)ValueTable.GetInt(51635));
            _LBL_Filter.AppearanceDisabled.ForeColor = Color.Silver;
            _LBL_Filter.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(51639) != 0;
            _LBL_Filter.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(51643) != 0;
            _LBL_Filter.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51647), (FontStyle)ValueTable.GetInt(51651));
            _LBL_Filter.AppearanceHovered.ForeColor = Color.White;
            _LBL_Filter.AppearanceHovered.Options.UseFont = ValueTable.GetInt(51655) != 0;
            _LBL_Filter.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(51659) != 0;
            _LBL_Filter.Cursor = Cursors.Default;
            _LBL_Filter.Dock = (DockStyle)ValueTable.GetInt(51663);
            _LBL_Filter.Location = new Point(ValueTable.GetInt(51667), ValueTable.GetInt(51671));
            _LBL_Filter.Name = StringTable.Get(39453);
            _LBL_Filter.Padding = new Padding(ValueTable.GetInt(51675), ValueTable.GetInt(51679), ValueTable.GetInt(51683), ValueTable.GetInt(51687));
            _LBL_Filter.Size = new Size(ValueTable.GetInt(51691), ValueTable.GetInt(51695));
            _LBL_Filter.TabIndex = ValueTable.GetInt(51699);
            _LBL_Filter.Text = StringTable.Get(43353);
            // 
            // _P_Bottom
            // 
            _P_Bottom.BackColor = Color.FromArgb(ValueTable.GetInt(51703), ValueTable.GetInt(51707), ValueTable.GetInt(51711));
            _P_Bottom.Controls.Add(_P_Operation);
            _P_Bottom.Dock = (DockStyle)ValueTable.GetInt(51715);
            _P_Bottom.Location = new Point(ValueTable.GetInt(51719), ValueTable.GetInt(51723));
            _P_Bottom.Margin = new Padding(ValueTable.GetInt(51727));
            _P_Bottom.Name = StringTable.Get(1217);
            _P_Bottom.Padding = new Padding(ValueTable.GetInt(51731), ValueTable.GetInt(51735), ValueTable.GetInt(51739), ValueTable.GetInt(51743));
            _P_Bottom.Size = new Size(ValueTable.GetInt(51747), ValueTable.GetInt(51751));
            _P_Bottom.TabIndex = ValueTable.GetInt(51755);
            // 
            // _P_Operation
            // 
            _P_Operation.BackColor = Color.FromArgb(ValueTable.GetInt(51759), ValueTable.GetInt(51763), ValueTable.GetInt(51767));
            _P_Operation.Controls.Add(_P_Progress);
            _P_Operation.Controls.Add(_BTN_Down);
            _P_Operation.Controls.Add(_P_SplitDown);
            _P_Operation.Controls.Add(_BTN_ModelFilter);
            _P_Operation.Controls.Add(_P_SplitFilter);
            _P_Operation.Controls.Add(_BTN_Refesh);
            _P_Operation.Controls.Add(_BTN_Cancel);
            _P_Operation.Dock = (DockStyle)ValueTable.GetInt(51771);
            _P_Operation.Location = new Point(ValueTable.GetInt(51775), ValueTable.GetInt(51779));
            _P_Operation.Name = StringTable.Get(2656);
            _P_Operation.Padding = new Padding(ValueTable.GetInt(51783), ValueTable.GetInt(51787), ValueTable.GetInt(51791), ValueTable.GetInt(51795));
            _P_Operation.Size = new Size(ValueTable.GetInt(51799), ValueTable.GetInt(51803));
            _P_Operation.TabIndex = ValueTable.GetInt(51807);
            // 
            // _P_Progress
            // 
            _P_Progress.Controls.Add(_TP_ProgressBar);
            _P_Progress.Dock = (DockStyle)ValueTable.GetInt(51811);
            _P_Progress.Location = new Point(ValueTable.GetInt(51815), ValueTable.GetInt(51819));
            _P_Progress.Name = StringTable.Get(46165);
            _P_Progress.Padding = new Padding(ValueTable.GetInt(51823), ValueTable.GetInt(51827), ValueTable.GetInt(51831), ValueTable.GetInt(51835));
            _P_Progress.Size = new Size(ValueTable.GetInt(51839), ValueTable.GetInt(51843));
            _P_Progress.TabIndex = ValueTable.GetInt(51847);
            _P_Progress.Visible = ValueTable.GetInt(51851) != 0;
            // 
            // _TP_ProgressBar
            // 
            _TP_ProgressBar.Dock = (DockStyle)ValueTable.GetInt(51855);
            _TP_ProgressBar.EditValue = StringTable.Get(17364);
            _TP_ProgressBar.Location = new Point(ValueTable.GetInt(51859), ValueTable.GetInt(51863));
            _TP_ProgressBar.MaximumSize = new Size(ValueTable.GetInt(51867), ValueTable.GetInt(51871));
            _TP_ProgressBar.Name = StringTable.Get(46194);
            _TP_ProgressBar.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51875), (FontStyle)ValueTable.GetInt(51879));
            _TP_ProgressBar.Properties.DisplayFormat.FormatType = (DevExpress.Utils.FormatType)ValueTable.GetInt(51883);
            _TP_ProgressBar.Properties.ShowTitle = ValueTable.GetInt(51887) != 0;
            _TP_ProgressBar.ShowProgressInTaskBar = ValueTable.GetInt(51891) != 0;
            _TP_ProgressBar.Size = new Size(ValueTable.GetInt(51895), ValueTable.GetInt(51899));
            _TP_ProgressBar.TabIndex = ValueTable.GetInt(51903);
            // 
            // _BTN_Down
            // 
            _BTN_Down.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51907), (FontStyle)ValueTable.GetInt(51911));
            _BTN_Down.Appearance.ForeColor = Color.White;
            _BTN_Down.Appearance.Options.UseFont = ValueTable.GetInt(51915) != 0;
            _BTN_Down.Appearance.Options.UseForeColor = ValueTable.GetInt(51919) != 0;
            _BTN_Down.AppearanceDisabled.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51923), (FontStyle)ValueTable.GetInt(51927));
            _BTN_Down.AppearanceDisabled.ForeColor = Color.Silver;
            _BTN_Down.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(51931) != 0;
            _BTN_Down.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(51935) != 0;
            _BTN_Down.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(51939), (FontStyle)ValueTable.GetInt(51943));
            _BTN_Down.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(51947), ValueTable.GetInt(51951), ValueTable.GetInt(51955));
            _BTN_Down.AppearanceHovered.Options.UseFont = ValueTable.GetInt(51959) != 0;
            _BTN_Down.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(51963) != 0;
            _BTN_Down.Cursor = Cursors.Hand;
            _BTN_Down.Dock = (DockStyle)ValueTable.GetInt(51967);
            _BTN_Down.Location = new Point(ValueTable.GetInt(51971), ValueTable.GetInt(51975));
            _BTN_Down.Name = StringTable.Get(39004);
            _BTN_Down.Padding = new Padding(ValueTable.GetInt(51979), ValueTable.GetInt(51983), ValueTable.GetInt(51987), ValueTable.GetInt(51991));
            _BTN_Down.Size = new Size(ValueTable.GetInt(51995), ValueTable.GetInt(51999));
            _BTN_Down.TabIndex = ValueTable.GetInt(52003);
            _BTN_Down.Text = StringTable.Get(7234);
            _BTN_Down.Click += new EventHandler(_BTN_Down_Click);
            // 
            // _P_SplitDown
            // 
            _P_SplitDown.BackColor = Color.White;
            _P_SplitDown.Dock = (DockStyle)ValueTable.GetInt(52007);
            _P_SplitDown.Location = new Point(ValueTable.GetInt(52011), ValueTable.GetInt(52015));
            _P_SplitDown.Margin = new Padding(ValueTable.GetInt(52019));
            _P_SplitDown.Name = StringTable.Get(46215);
            _P_SplitDown.Size = new Size(ValueTable.GetInt(52023), ValueTable.GetInt(52027));
            _P_SplitDown.TabIndex = ValueTable.GetInt(52031);
            // 
            // _BTN_ModelFilter
            // 
            _BTN_ModelFilter.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52035), (FontStyle)ValueTable.GetInt(52039));
            _BTN_ModelFilter.Appearance.ForeColor = Color.White;
            _BTN_ModelFilter.Appearance.Options.UseFont = ValueTable.GetInt(52043) != 0;
            _BTN_ModelFilter.Appearance.Options.UseForeColor = ValueTable.GetInt(52047) != 0;
            _BTN_ModelFilter.AppearanceDisabled.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52051), (FontStyle)ValueTable.GetInt(52055));
            _BTN_ModelFilter.AppearanceDisabled.ForeColor = Color.Silver;
            _BTN_ModelFilter.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(52059) != 0;
            _BTN_ModelFilter.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(52063) != 0;
            _BTN_ModelFilter.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52067), (FontStyle)ValueTable.GetInt(52071));
            _BTN_ModelFilter.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(52075), ValueTable.GetInt(52079), ValueTable.GetInt(52083));
            _BTN_ModelFilter.AppearanceHovered.Options.UseFont = ValueTable.GetInt(52087) != 0;
            _BTN_ModelFilter.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(52091) != 0;
            _BTN_ModelFilter.Cursor = Cursors.Hand;
            _BTN_ModelFilter.Dock = (DockStyle)ValueTable.GetInt(52095);
            _BTN_ModelFilter.Location = new Point(ValueTable.GetInt(52099), ValueTable.GetInt(52103));
            _BTN_ModelFilter.Name = StringTable.Get(46230);
            _BTN_ModelFilter.Padding = new Padding(ValueTable.GetInt(52107), ValueTable.GetInt(52111), ValueTable.GetInt(52115), ValueTable.GetInt(52119));
            _BTN_ModelFilter.Size = new Size(ValueTable.GetInt(52123), ValueTable.GetInt(52127));
            _BTN_ModelFilter.TabIndex = ValueTable.GetInt(52131);
            _BTN_ModelFilter.Text = StringTable.Get(46249);
            _BTN_ModelFilter.Click += new EventHandler(_BTN_ModelFilter_Click);
            // 
            // _P_SplitFilter
            // 
            _P_SplitFilter.BackColor = Color.White;
            _P_SplitFilter.Dock = (DockStyle)ValueTable.GetInt(52135);
            _P_SplitFilter.Location = new Point(ValueTable.GetInt(52139), ValueTable.GetInt(52143));
            _P_SplitFilter.Margin = new Padding(ValueTable.GetInt(52147));
            _P_SplitFilter.Name = StringTable.Get(46262);
            _P_SplitFilter.Size = new Size(ValueTable.GetInt(52151), ValueTable.GetInt(52155));
            _P_SplitFilter.TabIndex = ValueTable.GetInt(52159);
            // 
            // _BTN_Refesh
            // 
            _BTN_Refesh.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52163), (FontStyle)ValueTable.GetInt(52167));
            _BTN_Refesh.Appearance.ForeColor = Color.White;
            _BTN_Refesh.Appearance.Options.UseFont = ValueTable.GetInt(52171) != 0;
            _BTN_Refesh.Appearance.Options.UseForeColor = ValueTable.GetInt(52175) != 0;
            _BTN_Refesh.AppearanceDisabled.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52179), (FontStyle)ValueTable.GetInt(52183));
            _BTN_Refesh.AppearanceDisabled.ForeColor = Color.Silver;
            _BTN_Refesh.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(52187) != 0;
            _BTN_Refesh.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(52191) != 0;
            _BTN_Refesh.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52195), (FontStyle)ValueTable.GetInt(52199));
            _BTN_Refesh.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(52203), ValueTable.GetInt(52207), ValueTable.GetInt(52211));
            _BTN_Refesh.AppearanceHovered.Options.UseFont = ValueTable.GetInt(52215) != 0;
            _BTN_Refesh.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(52219) != 0;
            _BTN_Refesh.Cursor = Cursors.Hand;
            _BTN_Refesh.Dock = (DockStyle)ValueTable.GetInt(52223);
            _BTN_Refesh.Location = new Point(ValueTable.GetInt(52227), ValueTable.GetInt(52231));
            _BTN_Refesh.Name = StringTable.Get(46277);
            _BTN_Refesh.Padding = new Padding(ValueTable.GetInt(52235), ValueTable.GetInt(52239), ValueTable.GetInt(52243), ValueTable.GetInt(52247));
            _BTN_Refesh.Size = new Size(ValueTable.GetInt(52251), ValueTable.GetInt(52255));
            _BTN_Refesh.TabIndex = ValueTable.GetInt(52259);
            _BTN_Refesh.Text = StringTable.Get(6574);
            _BTN_Refesh.Click += new EventHandler(_BTN_Refesh_Click);
            // 
            // _BTN_Cancel
            // 
            _BTN_Cancel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52263), (FontStyle)ValueTable.GetInt(52267));
            _BTN_Cancel.Appearance.ForeColor = Color.White;
            _BTN_Cancel.Appearance.Options.UseFont = ValueTable.GetInt(52271) != 0;
            _BTN_Cancel.Appearance.Options.UseForeColor = ValueTable.GetInt(52275) != 0;
            _BTN_Cancel.AppearanceDisabled.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52279), (FontStyle)ValueTable.GetInt(52283));
            _BTN_Cancel.AppearanceDisabled.ForeColor = Color.Silver;
            _BTN_Cancel.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(52287) != 0;
            _BTN_Cancel.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(52291) != 0;
            _BTN_Cancel.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(52295), (FontStyle)ValueTable.GetInt(52299));
            _BTN_Cancel.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(52303), ValueTable.GetInt(52307), ValueTable.GetInt(52311));
            _BTN_Cancel.AppearanceHovered.Options.UseFont = ValueTable.GetInt(52315) != 0;
            _BTN_Cancel.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(52319) != 0;
            _BTN_Cancel.Cursor = Cursors.Hand;
            _BTN_Cancel.Dock = (DockStyle)ValueTable.GetInt(52323);
            _BTN_Cancel.Location = new Point(ValueTable.GetInt(52327), ValueTable.GetInt(52331));
            _BTN_Cancel.Name = StringTable.Get(7751);
            _BTN_Cancel.Padding = new Padding(ValueTable.GetInt(52335), ValueTable.GetInt(52339), ValueTable.GetInt(52343), ValueTable.GetInt(52347));
            _BTN_Cancel.Size = new Size(ValueTable.GetInt(52351), ValueTable.GetInt(52355));
            _BTN_Cancel.TabIndex = ValueTable.GetInt(52359);
            _BTN_Cancel.Text = StringTable.Get(7261);
            _BTN_Cancel.Click += new EventHandler(_BTN_Cancel_Click);
            // 
            // LookupForm2
            // 
            Appearance.Options.UseFont = ValueTable.GetInt(52363) != 0;
            AutoScaleDimensions = new SizeF(ValueTable.GetFloat(52367), ValueTable.GetFloat(52371));
            AutoScaleMode = (AutoScaleMode)ValueTable.GetInt(52375);
            ClientSize = new Size(ValueTable.GetInt(52379), ValueTable.GetInt(52383));
            Controls.Add(_P_List);
            Controls.Add(_P_Filter);
            Controls.Add(_P_Bottom);
            Name = StringTable.Get(46304);
            Text = StringTable.Get(46335);
            FormClosed += new FormClosedEventHandler(LookupForm2_FormClosed);
            ((System.ComponentModel.ISupportInitialize)_SGIcons).EndInit();
            _P_List.ResumeLayout(ValueTable.GetInt(52387) != 0);
            ((System.ComponentModel.ISupportInitialize)_LstBox_SGFilesOnServer).EndInit();
            _P_Filter.ResumeLayout(ValueTable.GetInt(52391) != 0);
            _P_FilterBox.ResumeLayout(ValueTable.GetInt(52395) != 0);
            _P_FilterBox.PerformLayout();
            _P_FilterText.ResumeLayout(ValueTable.GetInt(52399) != 0);
            ((System.ComponentModel.ISupportInitialize)_TB_Filter.Properties).EndInit();
            _P_Bottom.ResumeLayout(ValueTable.GetInt(52403) != 0);
            _P_Operation.ResumeLayout(ValueTable.GetInt(52407) != 0);
            _P_Operation.PerformLayout();
            _P_Progress.ResumeLayout(ValueTable.GetInt(52411) != 0);
            ((System.ComponentModel.ISupportInitialize)_TP_ProgressBar.Properties).EndInit();
            ResumeLayout(ValueTable.GetInt(52415) != 0);
        }

        #endregion
    }
}
