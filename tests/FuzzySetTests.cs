/*
 * Checks the membership degree that a fuzzy set gives for each form at points on its edges, its
 * plateau and outside its support, and with the shoulder flags that keep the degree at 1 past one
 * side.
 */
using System;
using Xunit;

namespace CNefProx.Tests
{
    public class FuzzySetTests
    {
        /// <summary>
        /// Triangle 1, 2, 3 is halfway up at 1.5 and halfway down at 2.5. With ls set, x = 0 left
        /// of it gives 1, and with rs set the trapezoid gives 1 at 3.5 past d. The Gaussian case
        /// expects e to the power minus one.
        /// </summary>
        [Theory]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, 1, 2, 3, 0, false, false, 1.5, 0.5)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, 1, 2, 3, 0, false, false, 2.5, 0.5)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, 1, 2, 3, 0, false, false, 0.5, 0)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, 1, 2, 3, 0, false, false, 3.5, 0)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, 1, 2, 3, 0, true, false, 0, 1)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, 0, 1, 2, 3, false, false, 0.5, 0.5)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, 0, 1, 2, 3, false, false, 1.5, 1)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, 0, 1, 2, 3, false, false, 2.5, 0.5)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, 0, 1, 2, 3, false, false, 3.5, 0)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, 0, 1, 2, 2, false, true, 3.5, 1)]
        [InlineData(FuzzyPartition.FuzzyForm.Gaussian, 2, 5, 0, 0, false, false, 3, 0.36787944117144233)]
        internal void MF_DegreeFollowsEachShape(FuzzyPartition.FuzzyForm form, double a, double b, double c, double d, bool ls, bool rs, double x, double expected)
        {
            var set = new FuzzySet { a = a, b = b, c = c, d = d, ls = ls, rs = rs, gf = 1 };
            // Comparing to nine decimal places keeps the Gaussian case from depending on the last
            // bits of the exponential.
            Assert.Equal(expected, set.MF_Degree(x, form), 9);
        }
    }
}
