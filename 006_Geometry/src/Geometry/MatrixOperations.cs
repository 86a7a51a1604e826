/*
 * Static helpers for dense matrices stored as double[,] and for sparse matrices stored as arrays
 * of SparseVector rows. They cover scaling, matrix–vector, vector–matrix and matrix–matrix
 * products, transposition, determinants and inverses. Every index, size, loop bound, tolerance and
 * boolean result is read through Constants.GetInt32 or Constants.GetDouble rather than written as
 * a literal, so the shapes each method works on are fixed by those lookups. The inversion path
 * runs TryInvert into DeterminantByExpansion, and both use ExtractMinor together with
 * Determinant3x3; TryInvert3x3 relies on Determinant3x3 alone. The class has no fields, so calls
 * share no state and can come in any order; only ScaleInPlace and ExtractMinor write into arrays
 * the caller passes in.
 */
namespace Geometry
{
    /// <summary>
    /// Holds no data: every operation is a static method that takes its operands as arguments and
    /// either returns a new array or writes into one the caller supplies.
    /// </summary>
    public class MatrixOperations
    {
        /// <summary>
        /// The empty constructor leaves an instance with nothing to set up, because no member reads
        /// instance state.
        /// </summary>
        public MatrixOperations()
        {
        }

        /// <summary>
        /// Tests the matrix against a fixed pattern of sixteen cells: fifteen nested checks plus
        /// the final comparison, with each cell position and expected value fetched from Constants.
        /// The result is the last comparison only when the first fifteen all match; the first
        /// mismatch drops straight to the fallback at the end.
        /// </summary>
        public static bool IsCanonicalMatrix(double[,] matrix)
        {
            // Comparisons use exact ==, so a cell that differs from its expected value by any
            // rounding error fails the check, and a NaN cell never matches. An index outside the
            // matrix's bounds throws IndexOutOfRangeException instead of returning a result.
            if (matrix[
                Constants.GetInt32(7536),
                Constants.GetInt32(7540)
            ] == Constants.GetDouble(7544))
            {
                if (matrix[
                    Constants.GetInt32(7552),
                    Constants.GetInt32(7556)
                ] == Constants.GetDouble(7560))
                {
                    if (matrix[
                        Constants.GetInt32(7568),
                        Constants.GetInt32(7572)
                    ] == Constants.GetDouble(7576))
                    {
                        if (matrix[
                            Constants.GetInt32(7584),
                            Constants.GetInt32(7588)
                        ] == Constants.GetDouble(7592))
                        {
                            if (matrix[
                                Constants.GetInt32(7600),
                                Constants.GetInt32(7604)
                            ] == Constants.GetDouble(7608))
                            {
                                if (matrix[
                                    Constants.GetInt32(7616),
                                    Constants.GetInt32(7620)
                                ] == Constants.GetDouble(7624))
                                {
                                    if (matrix[
                                        Constants.GetInt32(7632),
                                        Constants.GetInt32(7636)
                                    ] == Constants.GetDouble(7640))
                                    {
                                        if (matrix[
                                            Constants.GetInt32(7648),
                                            Constants.GetInt32(7652)
                                        ] == Constants.GetDouble(7656))
                                        {
                                            if (matrix[
                                                Constants.GetInt32(7664),
                                                Constants.GetInt32(7668)
                                            ] == Constants.GetDouble(7672))
                                            {
                                                if (matrix[
                                                    Constants.GetInt32(7680),
                                                    Constants.GetInt32(7684)
                                                ] == Constants.GetDouble(7688))
                                                {
                                                    if (matrix[
                                                        Constants.GetInt32(7696),
                                                        Constants.GetInt32(7700)
                                                    ] == Constants.GetDouble(7704))
                                                    {
                                                        if (matrix[
                                                            Constants.GetInt32(7712),
                                                            Constants.GetInt32(7716)
                                                        ] == Constants.GetDouble(7720))
                                                        {
                                                            if (matrix[
                                                                Constants.GetInt32(7728),
                                                                Constants.GetInt32(7732)
                                                            ] == Constants.GetDouble(7736))
                                                            {
                                                                if (matrix[
                                                                    Constants.GetInt32(7744),
                                                                    Constants.GetInt32(7748)
                                                                ] == Constants.GetDouble(7752))
                                                                {
                                                                    if (matrix[
                                                                        Constants.GetInt32(7760),
                                                                        Constants.GetInt32(7764)
                                                                    ] == Constants.GetDouble(7768))
                                                                    {
                                                                        // Reached only after all fifteen earlier cells
                                                                        // matched, so this sixteenth comparison alone
                                                                        // decides the result.
                                                                        return matrix[
                                                                                Constants.GetInt32(7776),
                                                                                Constants.GetInt32(7780)
                                                                            ] == Constants.GetDouble(7784);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The fallback for any mismatch is the Constants value compared with zero, the same
            // int-to-bool pattern the other Try methods in this class use for their results.
            return Constants.GetInt32(7792) != 0;
        }

        /// <summary>
        /// Multiplies the cells the loops visit by factor, writing the results back into the
        /// caller's array. With factor 2, a cell holding 1.5 becomes 3.0. The two extents come from
        /// GetLength on dimensions picked through Constants, so the region covered depends on those
        /// lookups and the matrix's own lengths.
        /// </summary>
        public static void ScaleInPlace(double factor, ref double[,] matrix)
        {
            // i and j are lengths read from the input itself, so a matrix of any size is walked
            // only up to its real bounds and never past them.
            var i = matrix.GetLength(
                Constants.GetInt32(7796)
            );
            var j = matrix.GetLength(
                Constants.GetInt32(7800)
            );

            for (
                var row = Constants.GetInt32(7804);
                row < i;
                row += Constants.GetInt32(7816)
            )
            {
                for (
                    var column = Constants.GetInt32(7808);
                    column < j;
                    column += Constants.GetInt32(7812)
                )
                {
                    // Each visited cell is read and overwritten once, so no cell is scaled twice;
                    // cells outside the loop ranges keep their old values.
                    matrix[row, column] = matrix[row, column] * factor;
                }
            }
        }

        /// <summary>
        /// Computes a matrix–vector product: entry i of the result is row i of the matrix dotted
        /// with the vector. For a row (1, 2) and vector (3, 4), the entry is 1·3 + 2·4 = 11. The
        /// result length and both loop bounds are fixed Constants values rather than input lengths,
        /// so both inputs must be at least that large, or an IndexOutOfRangeException is thrown.
        /// </summary>
        public static double[] MultiplyMatrixVector(double[,] matrix, double[] vector)
        {
            // A new double[] starts at 0.0 in every slot, which makes it a valid starting sum for
            // the += below without a separate clearing pass.
            var a = new double[Constants.GetInt32(7820)];

            for (
                var i = Constants.GetInt32(7824);
                i < Constants.GetInt32(7844);
                i += Constants.GetInt32(7840)
            )
            {
                for (
                    var j = Constants.GetInt32(7828);
                    j < Constants.GetInt32(7836);
                    j += Constants.GetInt32(7832)
                )
                {
                    // Terms accumulate in column order j, so floating-point rounding follows that
                    // order.
                    a[i] += matrix[i, j] * vector[j];
                }
            }

            return a;
        }

        /// <summary>
        /// Same row-by-vector dot product as MultiplyMatrixVector, with its own set of Constants
        /// keys for the result length and loop bounds. The shape it handles is whatever those
        /// lookups give, and inputs smaller than that shape throw IndexOutOfRangeException.
        /// </summary>
        public static double[] MultiplyMatrixVectorRange(
            double[,] matrix,
            double[] vector
        )
        {
            var a = new double[Constants.GetInt32(7848)];

            for (
                var i = Constants.GetInt32(7852);
                i < Constants.GetInt32(7872);
                i += Constants.GetInt32(7868)
            )
            {
                for (
                    var j = Constants.GetInt32(7856);
                    j < Constants.GetInt32(7864);
                    j += Constants.GetInt32(7860)
                )
                {
                    a[i] += matrix[i, j] * vector[j];
                }
            }

            return a;
        }

        /// <summary>
        /// Matrix–vector product whose loop bounds come from the matrix's own lengths, so it
        /// follows the actual matrix shape instead of fixed Constants sizes.
        /// </summary>
        public static double[] MultiplyMatrixVectorLoop(
            double[,] matrix,
            double[] vector
        )
        {
            // The result is sized by vector.Length, not by a matrix dimension. The row bound used
            // for i must therefore not exceed vector.Length, or writing a[i] throws.
            var a = new double[vector.Length];

            // The outer bound calls GetLength on every pass. Both loops read lengths from the same
            // matrix, so a row of a 3×2 matrix, for example, contributes exactly two products.
            for (
                var i = Constants.GetInt32(7876);
                i < matrix.GetLength(
                    Constants.GetInt32(7896)
                );
                i += Constants.GetInt32(7892)
            )
            {
                for (
                    var j = Constants.GetInt32(7880);
                    j < matrix.GetLength(
                        Constants.GetInt32(7888)
                    );
                    j += Constants.GetInt32(7884)
                )
                {
                    a[i] += matrix[i, j] * vector[j];
                }
            }

            return a;
        }

        /// <summary>
        /// Row-vector-times-matrix product: entry i is the vector dotted with column i of the
        /// matrix, because the matrix is read as [j, i] rather than [i, j]. For a vector (1, 2) and
        /// a column (5, 7), the entry is 1·5 + 2·7 = 19. Sizes are fixed by Constants lookups.
        /// </summary>
        public static double[] MultiplyVectorMatrix(
            double[] vector,
            double[,] matrix
        )
        {
            var a = new double[Constants.GetInt32(7900)];

            for (
                var i = Constants.GetInt32(7904);
                i < Constants.GetInt32(7924);
                i += Constants.GetInt32(7920)
            )
            {
                for (
                    var j = Constants.GetInt32(7908);
                    j < Constants.GetInt32(7916);
                    j += Constants.GetInt32(7912)
                )
                {
                    // Swapping the index order here, compared with MultiplyMatrixVector, is what
                    // turns row access into column access; the vector factor stays indexed by j.
                    a[i] += vector[j] * matrix[j, i];
                }
            }

            return a;
        }

        /// <summary>
        /// Same column-wise dot products as MultiplyVectorMatrix, driven by a separate set of
        /// Constants keys. It is internal, so only code inside this assembly can call it.
        /// </summary>
        internal static double[] MultiplyVectorMatrixRange(
            double[] vector,
            double[,] matrix
        )
        {
            var a = new double[Constants.GetInt32(7928)];

            for (
                var i = Constants.GetInt32(7932);
                i < Constants.GetInt32(7952);
                i += Constants.GetInt32(7948)
            )
            {
                for (
                    var j = Constants.GetInt32(7936);
                    j < Constants.GetInt32(7944);
                    j += Constants.GetInt32(7940)
                )
                {
                    a[i] += vector[j] * matrix[j, i];
                }
            }

            return a;
        }

        /// <summary>
        /// Dense matrix product with result a[i, j] = Σk left[i, k] · right[k, j]. All three
        /// extents come from Constants, so both inputs must cover those sizes.
        /// </summary>
        public static double[,] MultiplyMatrices(double[,] left, double[,] right)
        {
            var a = new double[
                Constants.GetInt32(7956),
                Constants.GetInt32(7960)
            ];

            for (
                var i = Constants.GetInt32(7964);
                i < Constants.GetInt32(7996);
                i += Constants.GetInt32(7992)
            )
            {
                for (
                    var j = Constants.GetInt32(7968);
                    j < Constants.GetInt32(7988);
                    j += Constants.GetInt32(7984)
                )
                {
                    for (
                        var k = Constants.GetInt32(7972);
                        k < Constants.GetInt32(7980);
                        k += Constants.GetInt32(7976)
                    )
                    {
                        // Accumulates into the fresh, zero-filled result. For a 2×2 case, cell (0,
                        // 0) becomes left[0, 0]·right[0, 0] + left[0, 1]·right[1, 0].
                        a[i, j] = a[i, j] + left[i, k] * right[k, j];
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Matrix product whose result size and summation length come from GetLength on the inputs
        /// instead of fixed Constants sizes. The attribute marks the method as not CLS-compliant
        /// for callers in other .NET languages.
        /// </summary>
        [System.CLSCompliant(false)]
        public static double[,] MultiplyMatricesChecked(double[,] left, double[,] right)
        {
            // i1 and j1 are read from left and j2 from right. The result is i1 × j2, and each cell
            // sums j1 products, so right must have at least j1 entries along the index k walks.
            // right's own length in that direction is never read.
            var i1 = left.GetLength(Constants.GetInt32(8000));
            var j1 = left.GetLength(Constants.GetInt32(8004));
            var j2 = right.GetLength(Constants.GetInt32(8008));
            var a = new double[i1, j2];

            for (
                var i = Constants.GetInt32(8012);
                i < i1;
                i += Constants.GetInt32(8032)
            )
            {
                for (
                    var j = Constants.GetInt32(8016);
                    j < j2;
                    j += Constants.GetInt32(8028)
                )
                {
                    for (
                        var k = Constants.GetInt32(8020);
                        k < j1;
                        k += Constants.GetInt32(8024)
                    )
                    {
                        // Row i of left and column j of right meet here across the shared k index;
                        // the sum for one cell is complete only after the k loop ends.
                        a[i, j] = a[i, j] + left[i, k] * right[k, j];
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Sparse product of two arrays of SparseVector rows into a new array of rows. For each
        /// result row i and column j, it walks the stored entries of left[i], looks up row
        /// entry.Index of right at column j, and adds the product when that lookup gives a usable
        /// entry. Both the row loop and the column loop stop at left.Length, so the result has as
        /// many columns as left has rows.
        /// </summary>
        internal static SparseVector[] SparseMultiply(
            SparseVector[] left,
            SparseVector[] right
        )
        {
            // One output row per left row; count is reused as the column bound below.
            var array = new SparseVector[left.Length];
            var count = left.Length;

            for (
                var i = Constants.GetInt32(8036);
                i < count;
                i += Constants.GetInt32(8060)
            )
            {
                // Each result row starts with an empty entry list, so everything it holds comes
                // from the Accumulate calls below.
                array[i] = new SparseVector
                {
                    Entries = new System.Collections.Generic.List<SparseEntry>()
                };

                for (
                    var j = Constants.GetInt32(8040);
                    j < count;
                    j += Constants.GetInt32(8056)
                )
                {
                    for (
                        var k = Constants.GetInt32(8044);
                        k < left[i].Entries.Count;
                        k += Constants.GetInt32(8052)
                    )
                    {
                        var entry = left[i].Entries[k];
                        // entry.Index selects a row of right, so every index stored in left's rows
                        // must be a valid position in the right array.
                        var other = right[entry.Index][j];

                        // A product is added only when the looked-up entry's Index differs from
                        // the Constants value; when it equals that value, the pair contributes
                        // nothing to column j.
                        if (other.Index != Constants.GetInt32(8048))
                        {
                            // Several k steps can hit the same column j, and Accumulate receives
                            // each of those products separately against j.
                            array[i].Accumulate(j, entry.Value * other.Value);
                        }
                    }
                }
            }

            return array;
        }

        /// <summary>
        /// Same sparse row-by-row product as SparseMultiply, but it writes into a dense left.Length
        /// × bandWidth array in band layout. Cell (i, j) is stored at column j − i + num, so the
        /// column offset measures distance from the diagonal.
        /// </summary>
        public static double[,] SparseToDenseProduct(
            SparseVector[] left,
            SparseVector[] right,
            int bandWidth
        )
        {
            // Integer division, so any remainder is dropped; num is the column that holds the
            // diagonal entry i = j of each row.
            var num = bandWidth / Constants.GetInt32(8064);
            // Only bandWidth columns exist per row. Every (i, j) pair that produces a product must
            // satisfy 0 ≤ j − i + num < bandWidth, or the write below throws
            // IndexOutOfRangeException.
            var a = new double[
                left.Length,
                bandWidth
            ];

            for (
                int count = left.Length, i = Constants.GetInt32(8068);
                i < count;
                i += Constants.GetInt32(8084)
            )
            {
                for (
                    var j = Constants.GetInt32(8072);
                    j < count;
                    j += Constants.GetInt32(8080)
                )
                {
                    foreach (var entry in left[i].Entries)
                    {
                        var other = right[entry.Index][j];

                        if (other.Index != Constants.GetInt32(8076))
                        {
                            // Example: for row i = 3 and column j = 4, the product lands at column
                            // 4 − 3 + num = num + 1, one step to the right of the diagonal slot.
                            // Pairs that produce no product never touch the array, so pairs far
                            // from the diagonal are safe.
                            a[i, j - i + num] = a[i, j - i + num] + entry.Value * other.Value;
                        }
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Another fixed-size dense product with the same triple-loop formula as MultiplyMatrices,
        /// using its own Constants keys for the result shape and the three loop bounds.
        /// </summary>
        public static double[,] MultiplyMatricesFixed(
            double[,] left,
            double[,] right
        )
        {
            var a = new double[
                Constants.GetInt32(8088),
                Constants.GetInt32(8092)
            ];

            for (
                var i = Constants.GetInt32(8096);
                i < Constants.GetInt32(8128);
                i += Constants.GetInt32(8124)
            )
            {
                for (
                    var j = Constants.GetInt32(8100);
                    j < Constants.GetInt32(8120);
                    j += Constants.GetInt32(8116)
                )
                {
                    for (
                        var k = Constants.GetInt32(8104);
                        k < Constants.GetInt32(8112);
                        k += Constants.GetInt32(8108)
                    )
                    {
                        a[i, j] = a[i, j] + left[i, k] * right[k, j];
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Returns a new array with the two dimensions swapped and each value moved to the mirrored
        /// position. The input is only read, never modified.
        /// </summary>
        public static double[,] Transpose(double[,] matrix)
        {
            var i1 = matrix.GetLength(Constants.GetInt32(8132));
            var j1 = matrix.GetLength(Constants.GetInt32(8136));
            // The result is allocated as [j1, i1], the reverse of the input's order, so a 2×3
            // input yields a 3×2 output.
            var numArray = new double[j1, i1];

            for (
                var i = Constants.GetInt32(8140);
                i < i1;
                i += Constants.GetInt32(8152)
            )
            {
                for (
                    var j = Constants.GetInt32(8144);
                    j < j1;
                    j += Constants.GetInt32(8148)
                )
                {
                    // Example: the value at input (0, 2) is written to output (2, 0); diagonal
                    // cells stay where they are.
                    numArray[j, i] = matrix[i, j];
                }
            }

            return numArray;
        }

        /// <summary>
        /// Rebuilds sparse data stored as column vectors into rowCount row vectors. For each stored
        /// entry of column j, it adds (j, value) to the row named by the entry's Index. Example: if
        /// columns[2] holds an entry with Index 5 and Value 7, then row 5 receives column 2 with
        /// value 7.
        /// </summary>
        internal static SparseVector[] ReindexSparseRows(
            int rowCount,
            int columnCount,
            SparseVector[] columns
        )
        {
            // Every row is created up front, so rows that receive no entries still come back as
            // empty SparseVector objects rather than null.
            var array = new SparseVector[rowCount];

            for (
                var i = Constants.GetInt32(8156);
                i < rowCount;
                i += Constants.GetInt32(8164)
            )
            {
                // The constructor argument comes from Constants; it is the same for every row.
                array[i] = new SparseVector(Constants.GetInt32(8160));
            }

            // columns must have at least columnCount elements, and every entry.Index must be below
            // rowCount, or the lookups throw IndexOutOfRangeException.
            for (
                var j = Constants.GetInt32(8168);
                j < columnCount;
                j += Constants.GetInt32(8180)
            )
            {
                for (
                    var k = Constants.GetInt32(8172);
                    k < columns[j].Entries.Count;
                    k += Constants.GetInt32(8176)
                )
                {
                    var entry = columns[j].Entries[k];
                    // Columns are walked in increasing j, so each row receives its entries in
                    // ascending column order.
                    array[entry.Index].Accumulate(j, entry.Value);
                }
            }

            return array;
        }

        /// <summary>
        /// Evaluates a 3×3 determinant by cofactor expansion. Three cells multiply 2×2
        /// cross-product differences built from six cached cells, combined with the sign pattern +,
        /// −, +.
        /// </summary>
        public static double Determinant3x3(double[,] matrix)
        {
            // The six cached cells each appear in two of the three 2×2 differences below, so each
            // is read from the matrix only once.
            var num = matrix[
                Constants.GetInt32(8184),
                Constants.GetInt32(8188)
            ];
            var num2 = matrix[
                Constants.GetInt32(8192),
                Constants.GetInt32(8196)
            ];
            var num3 = matrix[
                Constants.GetInt32(8200),
                Constants.GetInt32(8204)
            ];
            var num4 = matrix[
                Constants.GetInt32(8208),
                Constants.GetInt32(8212)
            ];
            var num5 = matrix[
                Constants.GetInt32(8216),
                Constants.GetInt32(8220)
            ];
            var num6 = matrix[
                Constants.GetInt32(8224),
                Constants.GetInt32(8228)
            ];

            // Sign check on the identity matrix: the first term gives 1·(1·1 − 0·0) = 1, and the
            // other two terms are multiplied by zero cells, so the result is 1.
            return matrix[
                    Constants.GetInt32(8232),
                    Constants.GetInt32(8236)
                ] * (num2 * num - num6 * num3) - matrix[
                    Constants.GetInt32(8240),
                    Constants.GetInt32(8244)
                ] * (num4 * num - num5 * num3) + matrix[
                    Constants.GetInt32(8248),
                    Constants.GetInt32(8252)
                ] * (num4 * num6 - num5 * num2);
        }

        /// <summary>
        /// A 2×2 determinant as one product of two cells minus the product of two other cells, with
        /// all four positions taken from Constants. For a matrix with rows (3, 1) and (2, 4), the
        /// result is 3·4 − 1·2 = 10.
        /// </summary>
        public static double Determinant2x2(double[,] matrix)
        {
            return matrix[
                    Constants.GetInt32(8256),
                    Constants.GetInt32(8260)
                ] * matrix[
                    Constants.GetInt32(8264),
                    Constants.GetInt32(8268)
                ] - matrix[
                    Constants.GetInt32(8272),
                    Constants.GetInt32(8276)
                ] * matrix[
                    Constants.GetInt32(8280),
                    Constants.GetInt32(8284)
                ];
        }

        /// <summary>
        /// Inverts a 3×3 matrix through its adjugate. Each of the nine output cells is a 2×2
        /// cofactor divided by the determinant, with every second cell negated.
        /// </summary>
        public static bool TryInvert3x3(double[,] matrix, out double[,] inverse)
        {
            // inverse is allocated before the determinant test so the out parameter is assigned on
            // both return paths; on the early return it stays all zeros.
            inverse = new double[
                Constants.GetInt32(8288),
                Constants.GetInt32(8292)
            ];
            // The determinant is computed once and reused as the divisor for all nine cells.
            var num = Determinant3x3(matrix);

            // A determinant whose absolute value is below the Constants tolerance takes the early
            // return instead of dividing. This prevents division by zero and huge results from
            // nearly singular input.
            if (System.Math.Abs(num) < Constants.GetDouble(8296))
            {
                return Constants.GetInt32(8304) != 0;
            }

            // First of nine cofactor assignments. They alternate between a plain quotient and a
            // negated one, giving the sign pattern +, −, +, −, +, −, +, −, + in the order written.
            inverse[
                Constants.GetInt32(8308),
                Constants.GetInt32(8312)
            ] = (matrix[
                    Constants.GetInt32(8316),
                    Constants.GetInt32(8320)
                ] * matrix[
                    Constants.GetInt32(8324),
                    Constants.GetInt32(8328)
                ] - matrix[
                    Constants.GetInt32(8332),
                    Constants.GetInt32(8336)
                ] * matrix[
                    Constants.GetInt32(8340),
                    Constants.GetInt32(8344)
                ]) / num;
            // The leading minus applies to the whole difference before the division, which flips
            // this cofactor's sign.
            inverse[
                Constants.GetInt32(8348),
                Constants.GetInt32(8352)
            ] = -(matrix[
                    Constants.GetInt32(8356),
                    Constants.GetInt32(8360)
                ] * matrix[
                    Constants.GetInt32(8364),
                    Constants.GetInt32(8368)
                ] - matrix[
                    Constants.GetInt32(8372),
                    Constants.GetInt32(8376)
                ] * matrix[
                    Constants.GetInt32(8380),
                    Constants.GetInt32(8384)
                ]) / num;
            inverse[
                Constants.GetInt32(8388),
                Constants.GetInt32(8392)
            ] = (matrix[
                    Constants.GetInt32(8396),
                    Constants.GetInt32(8400)
                ] * matrix[
                    Constants.GetInt32(8404),
                    Constants.GetInt32(8408)
                ] - matrix[
                    Constants.GetInt32(8412),
                    Constants.GetInt32(8416)
                ] * matrix[
                    Constants.GetInt32(8420),
                    Constants.GetInt32(8424)
                ]) / num;
            inverse[
                Constants.GetInt32(8428),
                Constants.GetInt32(8432)
            ] = -(matrix[
                    Constants.GetInt32(8436),
                    Constants.GetInt32(8440)
                ] * matrix[
                    Constants.GetInt32(8444),
                    Constants.GetInt32(8448)
                ] - matrix[
                    Constants.GetInt32(8452),
                    Constants.GetInt32(8456)
                ] * matrix[
                    Constants.GetInt32(8460),
                    Constants.GetInt32(8464)
                ]) / num;
            inverse[
                Constants.GetInt32(8468),
                Constants.GetInt32(8472)
            ] = (matrix[
                    Constants.GetInt32(8476),
                    Constants.GetInt32(8480)
                ] * matrix[
                    Constants.GetInt32(8484),
                    Constants.GetInt32(8488)
                ] - matrix[
                    Constants.GetInt32(8492),
                    Constants.GetInt32(8496)
                ] * matrix[
                    Constants.GetInt32(8500),
                    Constants.GetInt32(8504)
                ]) / num;
            inverse[
                Constants.GetInt32(8508),
                Constants.GetInt32(8512)
            ] = -(matrix[
                    Constants.GetInt32(8516),
                    Constants.GetInt32(8520)
                ] * matrix[
                    Constants.GetInt32(8524),
                    Constants.GetInt32(8528)
                ] - matrix[
                    Constants.GetInt32(8532),
                    Constants.GetInt32(8536)
                ] * matrix[
                    Constants.GetInt32(8540),
                    Constants.GetInt32(8544)
                ]) / num;
            inverse[
                Constants.GetInt32(8548),
                Constants.GetInt32(8552)
            ] = (matrix[
                    Constants.GetInt32(8556),
                    Constants.GetInt32(8560)
                ] * matrix[
                    Constants.GetInt32(8564),
                    Constants.GetInt32(8568)
                ] - matrix[
                    Constants.GetInt32(8572),
                    Constants.GetInt32(8576)
                ] * matrix[
                    Constants.GetInt32(8580),
                    Constants.GetInt32(8584)
                ]) / num;
            inverse[
                Constants.GetInt32(8588),
                Constants.GetInt32(8592)
            ] = -(matrix[
                    Constants.GetInt32(8596),
                    Constants.GetInt32(8600)
                ] * matrix[
                    Constants.GetInt32(8604),
                    Constants.GetInt32(8608)
                ] - matrix[
                    Constants.GetInt32(8612),
                    Constants.GetInt32(8616)
                ] * matrix[
                    Constants.GetInt32(8620),
                    Constants.GetInt32(8624)
                ]) / num;
            inverse[
                Constants.GetInt32(8628),
                Constants.GetInt32(8632)
            ] = (matrix[
                    Constants.GetInt32(8636),
                    Constants.GetInt32(8640)
                ] * matrix[
                    Constants.GetInt32(8644),
                    Constants.GetInt32(8648)
                ] - matrix[
                    Constants.GetInt32(8652),
                    Constants.GetInt32(8656)
                ] * matrix[
                    Constants.GetInt32(8660),
                    Constants.GetInt32(8664)
                ]) / num;
            // The success result is the Constants value compared with zero. It is only reached
            // after all nine cells are written.
            return Constants.GetInt32(8668) != 0;
        }

        /// <summary>
        /// Copies a sub-block of source into minor, offsetting each row and column index depending
        /// on which side of skipRow and skipColumn it falls. The loop bounds come from Constants,
        /// so minor must be at least that size. Only cells inside those bounds are written, and
        /// every such cell is overwritten on each call, so callers can reuse one buffer.
        /// </summary>
        private static void ExtractMinor(double[,] source, ref double[,] minor, int skipRow, int skipColumn)
        {
            for (
                var i = Constants.GetInt32(8672);
                i < Constants.GetInt32(8708);
                i += Constants.GetInt32(8704)
            )
            {
                for (
                    var j = Constants.GetInt32(8676);
                    j < Constants.GetInt32(8700);
                    j += Constants.GetInt32(8696)
                )
                {
                    // The row offset switches once i reaches skipRow, so minor rows before and
                    // after that point map to source rows with different shifts.
                    var i1 = i + ((i >= skipRow) ? Constants.GetInt32(8684) : Constants.GetInt32(8680));
                    // The column test is the reverse comparison from the row test above (j <
                    // skipColumn rather than i >= skipRow), and each branch of the ternary draws
                    // its own Constants offset.
                    var j1 = j + ((j < skipColumn) ? Constants.GetInt32(8688) : Constants.GetInt32(8692));
                    // source is only read; the ref on minor lets the method fill the caller's
                    // buffer rather than allocate a new one.
                    minor[i, j] = source[i1, j1];
                }
            }
        }

        /// <summary>
        /// Determinant found by expanding along one row. Each term is a cell of that row times the
        /// Determinant3x3 of its minor, scaled by a running factor that changes after every term.
        /// </summary>
        public static double DeterminantByExpansion(double[,] matrix)
        {
            // num is the running total and num2 is the factor applied to the current term; both
            // start from Constants values.
            var num = Constants.GetDouble(8712);
            var num2 = Constants.GetDouble(8720);
            var numArray = new double[
                Constants.GetInt32(8728),
                Constants.GetInt32(8732)
            ];

            for (
                var i = Constants.GetInt32(8736);
                i < Constants.GetInt32(8760);
                i += Constants.GetInt32(8748)
            )
            {
                // The same buffer is refilled for each column i. Its row to skip is always the one
                // Constants value, while the column to skip follows i.
                ExtractMinor(matrix, ref numArray, Constants.GetInt32(8740), i);
                var num3 = Determinant3x3(numArray);
                // The row index used to read matrix here comes from a separate Constants key from
                // the skip row passed to ExtractMinor.
                num = num + matrix[Constants.GetInt32(8744), i] * num3 * num2;
                // Multiplying by the Constants value after each term is what produces the factor
                // sequence applied to the terms in turn.
                num2 *= Constants.GetDouble(8752);
            }

            return num;
        }

        /// <summary>
        /// General inversion through the adjugate. For each (i, j) it takes the minor with row i
        /// and column j removed, computes that minor's Determinant3x3, and multiplies by a factor
        /// based on the parity of i + j. It divides by the whole matrix's determinant and stores
        /// the result transposed at inverse[j, i].
        /// </summary>
        public static bool TryInvert(double[,] matrix, out double[,] inverse)
        {
            // Allocated first, as in TryInvert3x3, so the out parameter is set even when the
            // determinant test fails; the array then stays zero-filled.
            inverse = new double[
                Constants.GetInt32(8764),
                Constants.GetInt32(8768)
            ];
            var num = DeterminantByExpansion(matrix);
            // array is the single minor buffer that ExtractMinor refills for every (i, j) pair.
            var array = new double[
                Constants.GetInt32(8772),
                Constants.GetInt32(8776)
            ];

            // The same near-zero guard as TryInvert3x3, with its own tolerance key, applied to the
            // determinant from DeterminantByExpansion.
            if (System.Math.Abs(num) < Constants.GetDouble(8780))
            {
                return Constants.GetInt32(8788) != 0;
            }

            for (
                var i = Constants.GetInt32(8792);
                i < Constants.GetInt32(8824);
                i += Constants.GetInt32(8820)
            )
            {
                for (
                    var j = Constants.GetInt32(8796);
                    j < Constants.GetInt32(8816);
                    j += Constants.GetInt32(8812)
                )
                {
                    // num2 depends only on (i + j) modulo a Constants value, so any two positions
                    // whose index sums leave the same remainder get the same factor.
                    var num2 = Constants.GetInt32(8800) - (i + j) % Constants.GetInt32(8804) * Constants.GetInt32(8808);
                    ExtractMinor(matrix, ref array, i, j);
                    // The cofactor for position (i, j) is written to (j, i). That transposition is
                    // what turns the cofactor matrix into the adjugate; for example, the cofactor
                    // at i = 0, j = 1 lands in inverse[1, 0].
                    inverse[j, i] = Determinant3x3(array) * num2 / num;
                }
            }

            // Returned only after every cell of the inverse has been filled; the value is the
            // Constants lookup compared with zero.
            return Constants.GetInt32(8828) != 0;
        }
    }
}
