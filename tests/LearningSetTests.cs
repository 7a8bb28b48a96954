/*
 * Checks that adding a learning set joins input and output columns into pattern rows with
 * per-column means and standard deviations, and that an output shorter than the input throws.
 */
using System;
using Xunit;

namespace CNefProx.Tests
{
    public class LearningSetTests
    {
        [Fact]
        public void CreatePatternGivesRowsMeansAndStandardDeviations()
        {
            var model = new NefProx(1, 1);
            model.addLearningSet(new double[,] { { 1 }, { 2 }, { 3 }, { 4 } }, new double[,] { { 2 }, { 4 }, { 6 }, { 8 } });
            var set = model.LSet;
            // Row 2 holds the third pattern, its input column followed by its output column.
            Assert.Equal(new[] { 3.0, 6.0 }, new[] { set.PatternPats[2, 0], set.PatternPats[2, 1] });
            Assert.Equal(new[] { 2.5, 5.0 }, set.PatternMean);
            // Deviations of 1 to 4 from 2.5 square to 5 in total, and 5 divided by the 4 rows is
            // 1.25, so the divisor is the row count.
            Assert.Equal(Math.Sqrt(1.25), set.PatternStdDev[0], 9);
            Assert.Equal(Math.Sqrt(5), set.PatternStdDev[1], 9);

            var uneven = new LearningSet(1, 1, 4) { output = new double[3, 1] };
            Assert.Throws<IndexOutOfRangeException>(() => uneven.CreatePattern());
        }
    }
}
