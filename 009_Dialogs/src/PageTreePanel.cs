/*
 * Shows a live status readout in a tree list with two visible columns (label and value) grouped
 * under bold header rows for position, status, per-system device counts and an optional link
 * group. After construction with the display settings, a caller assigns a reader through Source
 * and calls RebuildNodes repeatedly. Each call creates any missing rows once, keeps them in fields
 * and rewrites only their values, so rows keep their place between refreshes. ClearNodes drops
 * every row and the reader, so Source must be assigned again before the next rebuild shows
 * anything.
 */
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Dialogs {
	class PageTreePanel
	{
		/// <summary>
		/// Data source for every value; while null, RebuildNodes does nothing and the draw handler
		/// leaves all cells with default styling.
		/// </summary>
		private RecordParserBase SettingsReader = null;

		/// <summary>
		/// Display settings that choose coordinate format, distance units and digit counts for the
		/// formatted values.
		/// </summary>
		private AppSettings source;

		private StyledTreeList tree;  // TreeListControl instance

		/// <summary>
		/// The alignment column is hidden; each child row stores a ContentAlignment in it, which
		/// the draw handler reads to left-align that row's value.
		/// </summary>
		private TreeListColumn nameColumn,  // Column parameter name
							   valueColumn,  // Column parameter value
							   alignColumn;  // Text alignment column

		/// <summary>
		/// Cached rows; a null field means the row does not exist yet and RebuildNodes creates it
		/// on its next pass.
		/// </summary>
		private TreeListNode positionRootNode,  // Root
							 
							latitudeNode,  
							longitudeNode,  
							heightNode,  
							
							modeNode,
							distanceNode,
							heightOffsetNode,
							numericNode,
							transportNumericNode;

		private TreeListNode deviceRootNode,  // Root

							 deviceInfoNode1,  
							 deviceInfoNode2,  
							 deviceInfoNode3,  
							 deviceInfoNode4,  
							 deviceInfoNode5,

							 deviceInfoNode6;
		
		private TreeListNode statusRootNode,

							 linkRootNode,

							 linkCountNode,
							 linkDetailNode,
							 linkValueNode,
							 linkChannelNode;

		public PageTreePanel(AppSettings settings) {
			tree = new StyledTreeList();

			// Focused rows get white text on a blue background, distinct from the darker fill
			// painted behind unselected header rows.
			tree.Appearance.FocusedRow.BackColor = Color.FromArgb(52, 136, 214);
			tree.Appearance.FocusedRow.ForeColor = Color.White;

			nameColumn = tree.Columns.Add();
			nameColumn.AppearanceCell.Options.UseFont = true;
			nameColumn.Visible = true;

			valueColumn = tree.Columns.Add();
			valueColumn.AppearanceCell.Options.UseFont = true;
			valueColumn.Visible = true;

			alignColumn = tree.Columns.Add();
			alignColumn.Visible = false;

			tree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(OnCustomDrawNodeCell);
			// With no reader, the tree stays empty until Source is assigned and RebuildNodes runs.
			SettingsReader = null;
			source = settings;
		}

		public StyledTreeList Tree {
			get { return tree; }
		}

		public RecordParserBase Source {
			set { SettingsReader = value; }
		}

		/// <summary>
		/// Styles cells only while a reader is attached: level-0 rows are group headers, and other
		/// rows only have their value cell aligned.
		/// </summary>
		private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
			if (SettingsReader != null) {
				if (e.Node.Level == 0) {
					e.Appearance.Font = new Font(tree.Font, FontStyle.Bold);

					// The fill is skipped for selected headers so the focused-row colours stay
					// visible.
					if (!e.Node.Selected) {
						e.Cache.Paint.FillRectangle(e.Graphics,
																		new SolidBrush(Color.FromArgb(51, 122, 183)), e.Bounds);
					}
				}
				else if (e.Column == valueColumn) {
					// Only rows tagged MiddleLeft get Near alignment; every child row created here
					// is tagged that way, so all values render left-aligned.
					if ((ContentAlignment)e.Node.GetValue(alignColumn) == ContentAlignment.MiddleLeft) {
						e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
			}
		}

		/// <summary>
		/// Nulling every field as well as clearing the nodes lets the next rebuild recreate each
		/// row instead of writing to detached nodes.
		/// </summary>
		public void ClearNodes() {
			tree.Nodes.Clear();

			positionRootNode = null;
			latitudeNode = longitudeNode = heightNode = null;
			modeNode = distanceNode = heightOffsetNode = numericNode = transportNumericNode = null;
			deviceRootNode = deviceInfoNode1 = deviceInfoNode2 = deviceInfoNode3 = deviceInfoNode4 = deviceInfoNode5 = deviceInfoNode6 = null;
			statusRootNode = linkRootNode = linkCountNode = linkDetailNode = linkValueNode = linkChannelNode = null;                  
			SettingsReader = null;
		}

		public void RebuildNodes() {
			// Requires both an assigned reader and an open one; otherwise the tree is left exactly
			// as it was.
			if ((SettingsReader != null) && (SettingsReader.IsOpen)) {
				// Row labels are taken from this array by position: indices 0 to 17 directly and
				// more through indices read from ValueTable, so the array must hold all of them.
				string[] e = LineSplitter.GetLines(ValueTable.GetInt32(10340));

				// Batches all the row changes into one repaint; the finally block ensures
				// EndUpdate runs even if a lookup throws part way through.
				tree.BeginUpdate();

				try {
					// Groups are added in first-creation order: position, status, device, then
					// link, which lands last again whenever it is removed and rebuilt.
					if (positionRootNode == null) {
						positionRootNode = tree.Nodes.Add();
						positionRootNode.SetValue(nameColumn, e[0]);
					}

					Point3 position;

					// The position result gates latitude, longitude, height and the mode row; the
					// remaining status and device rows are written whether or not a position was
					// obtained.
					bool bt = SettingsReader.Channel.TryGetPosition(out position);

					if (latitudeNode == null) {
						latitudeNode = positionRootNode.Nodes.Add();
						latitudeNode.SetValue(nameColumn, e[1]);
						latitudeNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					// For example, if TryGetPosition returns false, latitude, longitude and height
					// all read "N/A" while their rows stay in place.
					if (bt) {
						latitudeNode.SetValue(valueColumn,
																	NumberParser.FormatCoordinate(position.X,
																			 								source.FormatLatLong,
																											source.DigitsLatLong,
																											ValueTable.GetInt32(10356) != 0,
																											ValueTable.GetInt32(10360) != 0));
					}
					else {
						latitudeNode.SetValue(valueColumn, "N/A");
					}

					if (longitudeNode == null) {
						longitudeNode = positionRootNode.Nodes.Add();
						longitudeNode.SetValue(nameColumn, e[2]);
						longitudeNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					if (bt) {
						longitudeNode.SetValue(valueColumn,
																	NumberParser.FormatCoordinate(position.Y,
																											source.FormatLatLong,
																											source.DigitsLatLong,
																											ValueTable.GetInt32(10372) != 0,
																											ValueTable.GetInt32(10376) != 0));
					}
					else {
						longitudeNode.SetValue(valueColumn, "N/A");
					}

					if (heightNode == null) {
						heightNode = positionRootNode.Nodes.Add();
						heightNode.SetValue(nameColumn, e[3]);
						heightNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					// Height is converted with the distance unit setting but uses the height digit
					// count, the same pairing used for the altitude error row.
					if (bt) {
						heightNode.SetValue(valueColumn,
																	NumberParser.ConvertMetricDegreeToDistance(position.Z,
																											source.UnitsDistance,
																											source.DigitsHeight,
																											ValueTable.GetInt32(10388) != 0));
					}
					else {
						heightNode.SetValue(valueColumn, "N/A");
					}	
					
					if (statusRootNode == null) {
						statusRootNode = tree.Nodes.Add();
						statusRootNode.SetValue(nameColumn, e[4]);
					}
					
					if (modeNode == null) {
						modeNode = statusRootNode.Nodes.Add();
						modeNode.SetValue(nameColumn, e[5]);
						modeNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					if (bt) {
						modeNode.SetValue(valueColumn,
																        ChannelContext.DescribeQuality(SettingsReader.Channel.Quality));
					}
					else {
						modeNode.SetValue(valueColumn, "N/A");
					}

					if (distanceNode == null) {
						distanceNode = statusRootNode.Nodes.Add();
						distanceNode.SetValue(nameColumn, e[6]);
						distanceNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					// Horizontal error uses the distance digit count, unlike the height-based
					// rows.
					distanceNode.SetValue(valueColumn,
																NumberParser.ConvertMetricDegreeToDistance(
																	SettingsReader.Channel.HorizontalError,
																											source.UnitsDistance,
																											source.DigitsDistance,
																											ValueTable.GetInt32(10412) != 0));

					if (heightOffsetNode == null) {
						heightOffsetNode = statusRootNode.Nodes.Add();
						heightOffsetNode.SetValue(nameColumn, e[7]);
						heightOffsetNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					heightOffsetNode.SetValue(valueColumn,
																NumberParser.ConvertMetricDegreeToDistance(
																	SettingsReader.Channel.AltitudeError,
																											source.UnitsDistance,
																											source.DigitsHeight,
																											ValueTable.GetInt32(10424) != 0));

					if (numericNode == null) {
						numericNode = statusRootNode.Nodes.Add();
						numericNode.SetValue(nameColumn, e[8]);
						numericNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					// Formatted with no fractional digits in invariant culture, so a value of 7.6
					// would show as 8 regardless of the user's locale.
					numericNode.SetValue(valueColumn,
																SettingsReader.Channel.SatelliteCount.ToString("0.",
																																																	NumberParser.CultureHolder.Invariant));

					if (transportNumericNode == null) {
						// The transport row is created only when the transport differs from the
						// table value; once created it stays and keeps updating even if the
						// transport later matches.
						if ((int)SettingsReader.Transport != ValueTable.GetInt32(10436)) {
							transportNumericNode = statusRootNode.Nodes.Add();
							transportNumericNode.SetValue(nameColumn, e[9]);
							transportNumericNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);

						}	   
					}

					if (transportNumericNode != null) {
						transportNumericNode.SetValue(valueColumn,
																	SettingsReader.Channel.Width.ToString("0.",
																																																		NumberParser.CultureHolder.Invariant));
					}

					if (deviceRootNode == null) {
						deviceRootNode = tree.Nodes.Add();
						deviceRootNode.SetValue(nameColumn, e[10]);
					}

					if (deviceInfoNode1 == null) {
						deviceInfoNode1 = deviceRootNode.Nodes.Add();
						deviceInfoNode1.SetValue(nameColumn, e[11]);
						deviceInfoNode1.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					// Per-system counts are stored as raw values, and the tree list converts them
					// to text for display.
					deviceInfoNode1.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level1Count);

					if (deviceInfoNode2 == null) {
						deviceInfoNode2 = deviceRootNode.Nodes.Add();
						deviceInfoNode2.SetValue(nameColumn, e[12]);
						deviceInfoNode2.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					deviceInfoNode2.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level2Count);

					if (deviceInfoNode3 == null) {
						deviceInfoNode3 = deviceRootNode.Nodes.Add();
						deviceInfoNode3.SetValue(nameColumn, e[13]);
						deviceInfoNode3.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					deviceInfoNode3.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level3Count);

					if (deviceInfoNode4 == null) {
						deviceInfoNode4 = deviceRootNode.Nodes.Add();
						deviceInfoNode4.SetValue(nameColumn, e[14]);
						deviceInfoNode4.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					deviceInfoNode4.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level4Count);
					
					if (deviceInfoNode5 == null) {
						deviceInfoNode5 = deviceRootNode.Nodes.Add();
						deviceInfoNode5.SetValue(nameColumn, e[15]);
						deviceInfoNode5.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					deviceInfoNode5.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level5Count);
					
					if (deviceInfoNode6 == null) {
						deviceInfoNode6 = deviceRootNode.Nodes.Add();
						deviceInfoNode6.SetValue(nameColumn, e[16]);
						deviceInfoNode6.SetValue(alignColumn, ContentAlignment.MiddleLeft);
					}

					deviceInfoNode6.SetValue(valueColumn, SettingsReader.Channel.CountsBySystem.Level6Count);

					// The link group appears only while the channel quality equals one of three
					// table values; for any other quality it is torn down below.
					if (((int)SettingsReader.Channel.Quality == ValueTable.GetInt32(10500) ||
						 (int)SettingsReader.Channel.Quality == ValueTable.GetInt32(10504) ||
						 (int)SettingsReader.Channel.Quality == ValueTable.GetInt32(10508))) {
						
						if (linkRootNode == null) {
							linkRootNode = tree.Nodes.Add();
							linkRootNode.SetValue(nameColumn, e[17]);
						}

						if (linkCountNode == null) {
							linkCountNode = linkRootNode.Nodes.Add();
							// The label index comes from ValueTable rather than being written
							// directly into the code.
							linkCountNode.SetValue(nameColumn, e[ValueTable.GetInt32(10520)]);
							linkCountNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
						}

						// Value is the fix count, a separator string from StringTable and a
						// trailing label from the array, joined in that order.
						linkCountNode.SetValue(valueColumn, SettingsReader.Channel.FixCount.ToString() +
																StringTable.GetString(524) +
																e[ValueTable.GetInt32(10528)]);

						// For the two matching report modes, the detail and value rows are shown;
						// otherwise the channel row may be shown instead.
						if ((int)SettingsReader.ReadOptions.Correction.ReportMode == ValueTable.GetInt32(10532) ||
							(int)SettingsReader.ReadOptions.Correction.ReportMode == ValueTable.GetInt32(10536)) {

							if (linkDetailNode == null) {
								linkDetailNode = linkRootNode.Nodes.Add();
								linkDetailNode.SetValue(nameColumn, e[ValueTable.GetInt32(10540)]);
								linkDetailNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
							}

							if (SettingsReader.ReadOptions != null) {
								if (SettingsReader.ReadOptions.Correction != null) {
									linkDetailNode.SetValue(valueColumn, SettingsReader.ReadOptions.Correction.Server.Key);
								}
								else {
									linkDetailNode.SetValue(valueColumn, "N/A");
								}
							}
							else {
								linkDetailNode.SetValue(valueColumn, "N/A");
							}

							if (linkValueNode == null) {
								linkValueNode = linkRootNode.Nodes.Add();
								linkValueNode.SetValue(nameColumn, e[ValueTable.GetInt32(10548)]);
								linkValueNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
							}

							if (SettingsReader.ReadOptions != null) {
								if (SettingsReader.ReadOptions.Correction != null) {
									linkValueNode.SetValue(valueColumn, SettingsReader.ReadOptions.Correction.ConnectionType);
								}
								else {
									linkValueNode.SetValue(valueColumn, "N/A");
								}
							}
							else {
								linkValueNode.SetValue(valueColumn, "N/A");
							}
						}
						else if (SettingsReader.IsVisible != null && SettingsReader.IsVisible == true) {
							if ((int)SettingsReader.ReadOptions.Correction.ReportMode == ValueTable.GetInt32(10556)) {

								if (linkChannelNode == null) {
									linkChannelNode = linkRootNode.Nodes.Add();
									linkChannelNode.SetValue(nameColumn, e[ValueTable.GetInt32(10560)]);
									linkChannelNode.SetValue(alignColumn, ContentAlignment.MiddleLeft);
								}

								// Shows "N/A" when no base id is available rather than storing a
								// null value.
								if (SettingsReader.Channel != null && SettingsReader.Channel.BaseId != null) {
									linkChannelNode.SetValue(valueColumn, SettingsReader.Channel.BaseId);
								}
								else {
									linkChannelNode.SetValue(valueColumn, "N/A");
								}
							}
						}
					}
					else {
						// Nulling the link fields after removal makes the whole group be recreated
						// from scratch the next time quality matches.
						tree.Nodes.Remove(linkRootNode);
						tree.Nodes.Remove(linkCountNode);
						tree.Nodes.Remove(linkDetailNode);
						tree.Nodes.Remove(linkValueNode);
						tree.Nodes.Remove(linkChannelNode);

						linkRootNode = linkCountNode = linkDetailNode = linkValueNode = linkChannelNode = null;
					}	

					// Expands every group on each refresh, so any group the user collapsed is
					// opened again.
					tree.ExpandAll();
				}
				finally {
					tree.EndUpdate();
				}
			}
		}
	}
}
