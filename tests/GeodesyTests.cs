using System;
using Geodesy;
using Xunit;

namespace Tests
{
    public class GeodesyTests
    {
        [Fact]
        public void RecordsKeepEachValueInItsOwnField()
        {
            var pair = new CorrespondencePair(7, 1.5, 2.5, 3.5, 4.5, 5.5, 6.5, 0.25);
            Assert.Equal(new[] { 7.0, 1.5, 2.5, 3.5, 4.5, 5.5, 6.5, 0.25 },
                new[] { pair.Index, pair.SourceX, pair.SourceY, pair.Weight, pair.TargetX, pair.TargetY, pair.Confidence, pair.Tolerance });

            var placement = new Placement(3, 4, 1.25, 0.5);
            Assert.Equal(new[] { 3.0, 4.0, 1.25, 0.5 }, new[] { placement.Lane, placement.Slot, placement.Offset, placement.Width });

            var point = new EcefPoint { X = 1, Y = 2, Z = 3 };
            var copy = point;
            copy.X = 9;
            Assert.Equal(1, point.X);
        }

        [Fact]
        public void NormalEquationsGiveTheLeastSquaresLine()
        {
            // y = a·x + b through (0,0), (1,1), (2,1): a = 1/2, b = 1/6, as (AᵀA)⁻¹Aᵀl in the solvers.
            var design = new Matrix(3, 2, 1.0);
            var observed = new Matrix(3, 1);
            double[] ys = { 0, 1, 1 };
            for (int i = 0; i < 3; i++)
            {
                design.SetValue(i, 0, i);
                observed.SetValue(i, 0, ys[i]);
            }
            Matrix transposed = design.Transpose();
            Matrix solution = transposed.Multiply(design).Inverse().Multiply(transposed).Multiply(observed);
            Assert.Equal(0.5, solution.GetValue(0, 0), 12);
            Assert.Equal(1.0 / 6.0, solution.GetValue(1, 0), 12);

            Matrix residuals = design.Multiply(solution).Subtract(observed);
            Assert.Equal(1.0 / 6.0, residuals.Transpose().Multiply(residuals).GetValue(0, 0), 12);
        }

        [Fact]
        public void InverseSwapsRowsWhenTheDiagonalStartsAtZero()
        {
            var m = new Matrix(2, 2);
            m.SetValue(0, 1, 2);
            m.SetValue(1, 0, 1);
            m.SetValue(1, 1, 1);
            Matrix product = m.Multiply(m.Inverse());
            Assert.Equal(1, product.GetValue(0, 0), 12);
            Assert.Equal(0, product.GetValue(0, 1), 12);
            Assert.Equal(0, product.GetValue(1, 0), 12);
            Assert.Equal(1, product.GetValue(1, 1), 12);
        }

        [Fact]
        public void MatrixRefusesWhatTheSolversCatch()
        {
            // A point set on one spot gives a singular normal matrix; a non-square one has no
            // inverse.
            Assert.Throws<InvalidOperationException>(() => new Matrix(2, 2, 1.0).Inverse());
            Assert.Throws<InvalidOperationException>(() => new Matrix(2, 3).Inverse());
            Assert.Throws<ArgumentException>(() => new Matrix(2, 3).Multiply(new Matrix(2, 3)));
            Assert.Throws<ArgumentException>(() => new Matrix(2, 3).Subtract(new Matrix(3, 2)));
        }

        [Fact]
        public void RangeAngleWrapsIntoOneTurnOfTheUnit()
        {
            Assert.Equal(1.5 * Math.PI, NumberParser.RangeAngle(-0.5 * Math.PI), 12);
            Assert.Equal(0.5, AngleConversions.RangeAngle(2 * Math.PI + 0.5, AngleUnit.Radian), 12);
            Assert.Equal(350, AngleConversions.RangeAngle(-10, AngleUnit.Degree), 12);
            Assert.Equal(10, AngleConversions.RangeAngle(410, AngleUnit.Grads), 12);
        }

        [Fact]
        public void LengthParserUnitsConvertToRadiansAndMetres()
        {
            Assert.Equal(Math.PI, AngleConversions.GradiansToRadians(200), 12);
            Assert.Equal(Math.PI, AngleConversions.DegreesToRadians(180), 12);
            Assert.Equal(3.048, NumberParser.FeetToMeters(10), 12);
        }

        [Fact]
        public void AxisValuesAreShownInDegreesAndReadBack()
        {
            Assert.Equal(180, NumberParser.TransformFirstAxis(Math.PI), 12);
            Assert.Equal(90, NumberParser.TransformSecondAxis(Math.PI / 2), 12);
            Assert.Equal(12.5, NumberParser.TransformThirdAxis(12.5));

            bool valid;
            Assert.Equal(Math.PI / 4, NumberParser.ParseValue("45.0", Axis.First, out valid), 12);
            Assert.True(valid);
            Assert.Equal(12.5, NumberParser.ParseValue("12.5", Axis.Third, out valid));
            Assert.True(valid);
            NumberParser.ParseValue("12,5x", Axis.Second, out valid);
            Assert.False(valid);
        }
    }
}
