using System;

namespace Geodesy
{
    /// <summary>
    /// Dense matrix of the least-squares solvers. The solvers call it under several names: each
    /// name is declared once and hands on to one body. Operations return new matrices; a
    /// singular or non-square matrix cannot be inverted and throws.
    /// </summary>
    public class Matrix : IDisposable
    {
        private double[,] values;

        public Matrix(int rows, int columns)
        {
            values = new double[rows, columns];
        }

        /// <summary>
        /// Every element starts at fill.
        /// </summary>
        public Matrix(int rows, int columns, double fill) : this(rows, columns)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    values[i, j] = fill;
                }
            }
        }

        public int RowCount
        {
            get { return values.GetLength(0); }
        }

        public double GetValue(int row, int column)
        {
            return values[row, column];
        }

        public double GetElement(int row, int column) => GetValue(row, column);

        public double getValueOf(int row, int column) => GetValue(row, column);

        public void SetValue(int row, int column, double value)
        {
            values[row, column] = value;
        }

        public void SetElement(int row, int column, double value) => SetValue(row, column, value);

        public void setValueOf(int row, int column, double value) => SetValue(row, column, value);

        public Matrix Transpose()
        {
            int rows = values.GetLength(0), columns = values.GetLength(1);
            Matrix result = new Matrix(columns, rows);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    result.values[j, i] = values[i, j];
                }
            }
            return result;
        }

        public Matrix transpose() => Transpose();

        public Matrix Multiply(Matrix other)
        {
            int rows = values.GetLength(0), inner = values.GetLength(1), columns = other.values.GetLength(1);
            if (other.values.GetLength(0) != inner)
            {
                throw new ArgumentException("The column count of the left matrix must equal the row count of the right one.");
            }
            Matrix result = new Matrix(rows, columns);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    double sum = 0.0;
                    for (int k = 0; k < inner; k++)
                    {
                        sum += values[i, k] * other.values[k, j];
                    }
                    result.values[i, j] = sum;
                }
            }
            return result;
        }

        public Matrix calculateProduct(Matrix other) => Multiply(other);

        public Matrix Subtract(Matrix other)
        {
            int rows = values.GetLength(0), columns = values.GetLength(1);
            if (other.values.GetLength(0) != rows || other.values.GetLength(1) != columns)
            {
                throw new ArgumentException("Both matrices must have the same size.");
            }
            Matrix result = new Matrix(rows, columns);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    result.values[i, j] = values[i, j] - other.values[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public Matrix Inverse()
        {
            int n = values.GetLength(0);
            if (values.GetLength(1) != n)
            {
                throw new InvalidOperationException("Only a square matrix can be inverted.");
            }
            double[,] work = (double[,])values.Clone();
            Matrix result = new Matrix(n, n);
            for (int i = 0; i < n; i++)
            {
                result.values[i, i] = 1.0;
            }
            for (int column = 0; column < n; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < n; row++)
                {
                    if (Math.Abs(work[row, column]) > Math.Abs(work[pivot, column]))
                    {
                        pivot = row;
                    }
                }
                if (work[pivot, column] == 0.0)
                {
                    throw new InvalidOperationException("The matrix is singular.");
                }
                SwapRows(work, column, pivot);
                SwapRows(result.values, column, pivot);
                double scale = work[column, column];
                for (int j = 0; j < n; j++)
                {
                    work[column, j] /= scale;
                    result.values[column, j] /= scale;
                }
                for (int row = 0; row < n; row++)
                {
                    double factor = work[row, column];
                    if (row == column || factor == 0.0)
                    {
                        continue;
                    }
                    for (int j = 0; j < n; j++)
                    {
                        work[row, j] -= factor * work[column, j];
                        result.values[row, j] -= factor * result.values[column, j];
                    }
                }
            }
            return result;
        }

        public Matrix Inverted() => Inverse();

        public Matrix calculateInverse() => Inverse();

        /// <summary>
        /// Drops the elements; the matrix is not used afterwards.
        /// </summary>
        public void Dispose()
        {
            values = null;
        }

        private static void SwapRows(double[,] target, int first, int second)
        {
            if (first == second)
            {
                return;
            }
            for (int j = 0; j < target.GetLength(1); j++)
            {
                double swap = target[first, j];
                target[first, j] = target[second, j];
                target[second, j] = swap;
            }
        }
    }
}
