/*
 * Buckets the indices of a subclass's 2-D points into a grid of square cells, so that
 * point-at-location and nearest-neighbour queries scan only nearby cells. A subclass supplies the
 * count and coordinates and calls Build, which measures the bounds, sizes the grid and fills each
 * cell's list. The lookups then read the cells, counts, cell size and origin that Build left
 * behind. Only indices are stored, so coordinates are re-read through TryGetPoint at query time,
 * and the grid must be rebuilt if points move.
 */
using System;
using System.Collections.Generic;

namespace Configuration
{
	public abstract class GridSpatialIndex
	{
		private bool isBuilt;
		private int rowCount;
		private int columnCount;
		private double cellSize;
		private double originX;
		private double originY;
		/// <summary>
		/// Jagged array indexed [row][column]; each list holds point indices in the order Build
		/// visited them.
		/// </summary>
		private LinkedList<int>[][] cells;

		public abstract int GetPointCount();
		/// <summary>
		/// A false return makes Build and every query skip that index.
		/// </summary>
		protected abstract bool TryGetPoint(int index, out double x, out double y);

		public GridSpatialIndex()
		{
			isBuilt = ConstantLookup.GetInt32(3370) != 0;
		}

		/// <summary>
		/// Two passes over the points: the first finds the bounding box, the second drops each
		/// index into its cell. Nothing changes unless the count exceeds a looked-up threshold.
		/// </summary>
		protected void Build()
		{
			try
			{
				int count = GetPointCount();
				if (count > ConstantLookup.GetInt32(2986))
				{
					double minX = ConstantLookup.GetDouble(2990);
					double minY = ConstantLookup.GetDouble(2998);
					double maxX = ConstantLookup.GetDouble(3006);
					double maxY = ConstantLookup.GetDouble(3014);
					double x;
					double y;
					for (int index = ConstantLookup.GetInt32(3022); index < count; index += ConstantLookup.GetInt32(3026))
					{
						if (TryGetPoint(index, out x, out y))
						{
							minX = Math.Min(minX, x);
							minY = Math.Min(minY, y);
							maxX = Math.Max(maxX, x);
							maxY = Math.Max(maxY, y);
						}
					}
					// Rounding the bounds outward to whole numbers keeps the origin on an integer
					// and the extent covering every point.
					minX = Math.Floor(minX);
					minY = Math.Floor(minY);
					maxX = Math.Ceiling(maxX);
					maxY = Math.Ceiling(maxY);
					double cellWidth = (maxX - minX) / ConstantLookup.GetDouble(3030);
					double cellHeight = (maxY - minY) / ConstantLookup.GetDouble(3038);
					// Taking the larger size makes cells square and keeps both axes within their
					// divisor. For example, with width 10, height 4 and cellSize 2.5, columns are
					// ceil(4) = 4 and rows are ceil(1.6) = 2.
					cellSize = Math.Max(cellWidth, cellHeight);
					rowCount = (int)Math.Ceiling((maxY - minY) / cellSize);
					columnCount = (int)Math.Ceiling((maxX - minX) / cellSize);
					if (rowCount <= ConstantLookup.GetInt32(3046))
					{
						rowCount = ConstantLookup.GetInt32(3050);
					}
					if (columnCount <= ConstantLookup.GetInt32(3054))
					{
						columnCount = ConstantLookup.GetInt32(3058);
					}
					originX = minX;
					originY = minY;
					cells = new LinkedList<int>[rowCount][];
					for (int row = ConstantLookup.GetInt32(3062); row < rowCount; row += ConstantLookup.GetInt32(3066))
					{
						cells[row] = new LinkedList<int>[columnCount];
					}
					for (int row = ConstantLookup.GetInt32(3070); row < rowCount; row += ConstantLookup.GetInt32(3082))
					{
						for (int column = ConstantLookup.GetInt32(3074); column < columnCount; column += ConstantLookup.GetInt32(3078))
						{
							cells[row][column] = new LinkedList<int>();
						}
					}
					for (int index = ConstantLookup.GetInt32(3086); index < count; index += ConstantLookup.GetInt32(3114))
					{
						if (TryGetPoint(index, out x, out y))
						{
							// With originX 0 and cellSize 2.5, x = 7 gives 2.8, which the cast
							// truncates to column 2. A point on the far edge lands one past the
							// last cell, so the clamps below pull it back inside.
							int column = (int)((x - originX) / cellSize);
							int row = (int)((y - originY) / cellSize);
							if (column < ConstantLookup.GetInt32(3090))
							{
								column = ConstantLookup.GetInt32(3094);
							}
							if (column >= columnCount)
							{
								column = columnCount - ConstantLookup.GetInt32(3098);
							}
							if (row < ConstantLookup.GetInt32(3102))
							{
								row = ConstantLookup.GetInt32(3106);
							}
							if (row >= rowCount)
							{
								row = rowCount - ConstantLookup.GetInt32(3110);
							}
							cells[row][column].AddLast(index);
						}
					}
					// This is reached only after every point is bucketed. An exception jumps to
					// the empty catch and leaves isBuilt at its prior value.
					isBuilt = ConstantLookup.GetInt32(3118) != 0;
				}
			}
			catch (Exception)
			{
			}
		}

		public void Clear2()
		{
			if (cells != null)
			{
				for (int row = ConstantLookup.GetInt32(3122); row < rowCount; row += ConstantLookup.GetInt32(3134))
				{
					for (int column = ConstantLookup.GetInt32(3126); column < columnCount; column += ConstantLookup.GetInt32(3130))
					{
						cells[row][column].Clear();
					}
					cells[row] = null;
				}
			}
			cells = null;
			rowCount = ConstantLookup.GetInt32(3138);
			columnCount = ConstantLookup.GetInt32(3142);
			cellSize = ConstantLookup.GetDouble(3146);
			originX = ConstantLookup.GetDouble(3154);
			originY = ConstantLookup.GetDouble(3162);
		}

		/// <summary>
		/// Scans only the one cell containing (x, y). It returns the first point in list order
		/// whose offsets on both axes are within tolerance, not the closest one. Otherwise it
		/// returns the looked-up default.
		/// </summary>
		public int FindPointAt(double x, double y, double tolerance)
		{
			int result = ConstantLookup.GetInt32(3170);
			if (isBuilt)
			{
				int column = (int)((x - originX) / cellSize);
				int row = (int)((y - originY) / cellSize);
				// Only the upper side is clamped here; an index below the lower bound is rejected
				// by the range check instead.
				column = Math.Min(column, columnCount - ConstantLookup.GetInt32(3174));
				row = Math.Min(row, rowCount - ConstantLookup.GetInt32(3178));
				if (column >= ConstantLookup.GetInt32(3182) && column < columnCount && row >= ConstantLookup.GetInt32(3186) && row < rowCount)
				{
					LinkedListNode<int> node = cells[row][column].First;
					while (node != null)
					{
						double pointY;
						double pointX;
						if (TryGetPoint(node.Value, out pointX, out pointY))
						{
							double dx = Math.Abs(x - pointX);
							double dy = Math.Abs(y - pointY);
							if (dx <= tolerance && dy <= tolerance)
							{
								result = node.Value;
								break;
							}
						}
						node = node.Next;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Passes the point's own index as excludeIndex, so a point is never reported as its own
		/// neighbour.
		/// </summary>
		public int FindNearestIndex(int index, out double distance)
		{
			if (isBuilt)
			{
				double x;
				double y;
				if (TryGetPoint(index, out x, out y))
				{
					return SearchNearestRing(x, y, index, ConstantLookup.GetDouble(3190), out distance);
				}
				distance = ConstantLookup.GetDouble(3198);
				return ConstantLookup.GetInt32(3206);
			}
			distance = ConstantLookup.GetDouble(3210);
			return ConstantLookup.GetInt32(3218);
		}

		/// <summary>
		/// Searches outward in growing square rings of cells around the cell holding (x, y). It
		/// keeps the closest point found, not equal to excludeIndex, and reports it through
		/// distance.
		/// </summary>
		public int SearchNearestRing(double x, double y, int excludeIndex, double maxDistance, out double distance)
		{
			int result = ConstantLookup.GetInt32(3222);
			distance = ConstantLookup.GetDouble(3226);
			if (isBuilt)
			{
				int column;
				int row;
				column = (int)((x - originX) / cellSize);
				row = (int)((y - originY) / cellSize);
				if (column < ConstantLookup.GetInt32(3234))
				{
					column = ConstantLookup.GetInt32(3238);
				}
				if (row < ConstantLookup.GetInt32(3242))
				{
					row = ConstantLookup.GetInt32(3246);
				}
				if (column >= columnCount)
				{
					column = columnCount - ConstantLookup.GetInt32(3250);
				}
				if (row >= rowCount)
				{
					row = rowCount - ConstantLookup.GetInt32(3254);
				}
				if (column >= ConstantLookup.GetInt32(3258) && column < columnCount && row >= ConstantLookup.GetInt32(3262) && row < rowCount)
				{
					int ring = ConstantLookup.GetInt32(3266);
					int maxRing;
					// maxDistance caps only the number of rings; for example 7 / 2 gives ceil(3.5)
					// = 4. It does not filter the points compared.
					if (maxDistance > ConstantLookup.GetDouble(3270))
					{
						maxRing = (int)Math.Ceiling((maxDistance / cellSize));
					}
					else
					{
						maxRing = Math.Max(columnCount, rowCount);
					}
					maxRing = Math.Max(ring, maxRing);
					bool searching = (byte)ConstantLookup.GetInt32(3278) != 0;
					while (searching)
					{
						double ringReach = double.MaxValue;
						int minColumn = column - ring;
						int maxColumn = column + ring;
						int minRow = row - ring;
						int maxRow = row + ring;
						if (minColumn < ConstantLookup.GetInt32(3290))
						{
							minColumn = ConstantLookup.GetInt32(3294);
						}
						if (maxColumn >= columnCount)
						{
							maxColumn = columnCount - ConstantLookup.GetInt32(3298);
						}
						if (minRow < ConstantLookup.GetInt32(3302))
						{
							minRow = ConstantLookup.GetInt32(3306);
						}
						if (maxRow >= rowCount)
						{
							maxRow = rowCount - ConstantLookup.GetInt32(3310);
						}
						// ringReach is the distance from the location to the nearest cell not yet
						// scanned. Sides of the square lying on the grid edge leave nothing beyond.
						if (minColumn > 0)
						{
							// With originX 0, cellSize 2, minColumn 3 and x = 7.5, the left edge
							// of the scanned square is 6, so the reach is 1.5.
							ringReach = Math.Min(ringReach, x - (originX + minColumn * cellSize));
						}
						if (maxColumn < columnCount - 1)
						{
							ringReach = Math.Min(ringReach, originX + (maxColumn + 1) * cellSize - x);
						}
						if (minRow > 0)
						{
							ringReach = Math.Min(ringReach, y - (originY + minRow * cellSize));
						}
						if (maxRow < rowCount - 1)
						{
							ringReach = Math.Min(ringReach, originY + (maxRow + 1) * cellSize - y);
						}
						for (int r = minRow; r <= maxRow; r += ConstantLookup.GetInt32(3338))
						{
							for (int c = minColumn; c <= maxColumn; c += ConstantLookup.GetInt32(3334))
							{
								// Beyond the early rings, only cells on the border of the current
								// square are read, since earlier rings covered the interior.
								if (ring <= ConstantLookup.GetInt32(3314) || r <= minRow || r >= maxRow || c <= minColumn || c >= maxColumn)
								{
									LinkedListNode<int> node = cells[r][c].First;
									while (node != null)
									{
										if (node.Value != excludeIndex)
										{
											double pointDistance;
											double dy;
											double dx;
											double pointX;
											double pointY;
											if (TryGetPoint(node.Value, out pointX, out pointY))
											{
												dx = Math.Abs(x - pointX);
												dy = Math.Abs(y - pointY);
												// Points whose offsets both equal the looked-up
												// values are passed over.
												if (dx != ConstantLookup.GetDouble(3318) || dy != ConstantLookup.GetDouble(3326))
												{
													// If either axis offset alone is already at least
													// the best distance, the Euclidean distance cannot
													// be smaller, so the square root is skipped. For
													// example, with best 3 and dx 4, the point is
													// skipped.
													if (!(dx >= distance) && !(dy >= distance))
													{
														pointDistance = Math.Sqrt(dx * dx + dy * dy);
														if (pointDistance < distance)
														{
															result = node.Value;
															distance = pointDistance;
														}
													}
												}
											}
										}
										node = node.Next;
									}
								}
							}
						}
						// Stop once a point is held whose distance does not exceed ringReach,
						// because no unscanned cell can hold anything closer. Otherwise stop when
						// the square spans the whole grid, or else grow the ring until maxRing.
						if (result >= ConstantLookup.GetInt32(3342) && !(distance > ringReach))
						{
							searching = (byte)ConstantLookup.GetInt32(3366) != 0;
						}
						else
						{
							if (minColumn == 0 && maxColumn == columnCount - ConstantLookup.GetInt32(3346) && minRow == 0 && maxRow == rowCount - ConstantLookup.GetInt32(3350))
							{
								searching = (byte)ConstantLookup.GetInt32(3354) != 0;
							}
							else
							{
								ring += ConstantLookup.GetInt32(3358);
								if (ring >= maxRing)
								{
									searching = (byte)ConstantLookup.GetInt32(3362) != 0;
								}
							}
						}
					}
				}
			}
			return result;
		}
	}
}
