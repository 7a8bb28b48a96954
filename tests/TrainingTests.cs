/*
 * Trains small models to check the fit across membership forms, momentum, batch mode and product
 * t-norm, that training moves output sets, how prior rules are kept and recomputed, and that an
 * empty learning set throws. Each model gets data, then partitions through addProperties, then
 * Train. The static TnormMin is set to true again after each use because it is shared by all
 * models.
 */
using System;
using Xunit;

namespace CNefProx.Tests
{
    public class TrainingTests
    {
        // y = x*x at 21 points of [0, 1], one input and one output of the given form.
        static NefProx SquareModel(FuzzyPartition.FuzzyForm form, int sets)
        {
            var input = new double[21, 1];
            var output = new double[21, 1];
            for (int i = 0; i < 21; i++)
            {
                // Inputs step by 0.05 from 0 to 1, so outputs also span [0, 1].
                input[i, 0] = i / 20.0;
                output[i, 0] = input[i, 0] * input[i, 0];
            }
            var model = new NefProx(1, 1);
            model.addLearningSet(input, output);
            var ip = new FuzzyPartition(sets, form);
            var op = new FuzzyPartition(sets, form);
            // GF is set on both partitions before they are handed to the model.
            ip.GF = op.GF = 1;
            model.addProperties(new[] { ip }, new[] { op });
            // Ten epochs keep each test short; the bounds below are set for that training length.
            model.MaxEpoch = 10;
            return model;
        }

        [Theory]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, false, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, true, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, false, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Trapezoid, true, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Gaussian, false, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Gaussian, true, false, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, false, true, false)]
        [InlineData(FuzzyPartition.FuzzyForm.Triangle, false, false, true)]
        internal void TrainedModelApproximatesSquare(FuzzyPartition.FuzzyForm form, bool mom, bool batch, bool product)
        {
            var model = SquareModel(form, 9);
            model.oUnit[0].IsMOM = mom;
            model.IsBatch = batch;
            // Setting TnormMin to false selects the product t-norm for the third flag.
            NefProx.TnormMin = !product;
            try
            {
                model.Train();
                foreach (double x in new[] { 0.3, 0.4, 0.5, 0.6, 0.7 })
                {
                    // Only interior points from 0.3 to 0.7 are checked, each within 0.075 of x
                    // squared.
                    Assert.InRange(model.Generate_Output(new[] { x })[0], x * x - 0.075, x * x + 0.075);
                }
            }
            finally { NefProx.TnormMin = true; }
        }

        [Fact]
        public void TrainingChangesTheWidthOfOutputSets()
        {
            var model = SquareModel(FuzzyPartition.FuzzyForm.Triangle, 5);
            // Five triangles on [0, 1] start 2/6 wide, so at least one inner set not at a shoulder
            // must end at another width.
            model.Train();
            // MakePartition gives each triangle a width c - a of 2 / (5 + 1) on [0, 1].
            Assert.Contains(model.oUnit[0].OutProp.fuzzySet, s => !s.ls && !s.rs && Math.Abs(s.c - s.a - 2.0 / 6) > 1e-9);
        }

        [Fact]
        public void PriorRulesComeFirstAndAreRecomputedOnlyFromTheirPatterns()
        {
            // y = x1 + x2; no pattern falls into input sets {2, 0}.
            var input = new double[,] { { 0, 0 }, { 0.1, 0 }, { 0.5, 0.5 }, { 1, 1 }, { 0, 1 } };
            var output = new double[,] { { 0 }, { 0.1 }, { 1 }, { 2 }, { 1 } };
            // Pattern (0, 0) and pattern (0.1, 0) fall in input sets {0, 0}, so this rule is hit
            // twice.
            var hit = new uRule(2, 1) { antecedent = new[] { 0, 0 }, conclusion = new[] { 2 } };
            var missed = new uRule(2, 1) { antecedent = new[] { 2, 0 }, conclusion = new[] { 1 } };
            // Passing prior rules to the constructor puts them at the front of the rule base.
            var model = new NefProx(2, 1, new System.Collections.ArrayList { hit, missed });
            model.addLearningSet(input, output);
            var triangles = new Func<FuzzyPartition>(() => new FuzzyPartition(3, FuzzyPartition.FuzzyForm.Triangle));
            model.addProperties(new[] { triangles(), triangles() }, new[] { triangles() });
            model.MaxEpoch = 10;

            model.Train();

            // Two prior rules plus new rules for {1, 1}, {2, 2} and {0, 2}, which come in the
            // order their patterns appear. Patterns (0, 0) and (0.1, 0) add none because {0, 0} is
            // already present.
            Assert.Equal(5, model.RuleBase.Count);
            Assert.Same(hit, model.RuleBase[0]);
            Assert.Same(missed, model.RuleBase[1]);
            Assert.Equal(new[] { 1, 1 }, ((uRule)model.RuleBase[2]).antecedent);
            Assert.Equal(new[] { 2, 2 }, ((uRule)model.RuleBase[3]).antecedent);
            Assert.Equal(new[] { 0, 2 }, ((uRule)model.RuleBase[4]).antecedent);
            // The mean output 0.05 of its two patterns lies best in output set 0.
            Assert.Equal(new[] { 0 }, hit.conclusion);
            // A prior rule that no pattern falls into keeps the conclusion it was given.
            Assert.Equal(new[] { 1 }, missed.conclusion);
            // Input (1, 0) falls only in the kept rule {2, 0}, so its output should lie within
            // 0.25 of 1.
            Assert.InRange(model.Generate_Output(new[] { 1.0, 0 })[0], 0.75, 1.25);

            // More prior rules than patterns, and a pattern falls into the last prior rule.
            var few = new NefProx(2, 1, new System.Collections.ArrayList { hit, missed, new uRule(2, 1) { antecedent = new[] { 2, 2 }, conclusion = new[] { 0 } } });
            // Pattern (1, 1) falls in the third prior rule {2, 2}. Here hit and missed are the
            // same objects already trained above.
            few.addLearningSet(new double[,] { { 0, 0 }, { 1, 1 } }, new double[,] { { 0 }, { 2 } });
            few.addProperties(new[] { triangles(), triangles() }, new[] { triangles() });
            few.Train();
            // The conclusion changes from 0 to 2, which shows that prior rules beyond the pattern
            // count are still recomputed.
            Assert.Equal(new[] { 2 }, ((uRule)few.RuleBase[2]).conclusion);
        }

        [Fact]
        public void TrainWithoutPatternsThrows()
        {
            var model = new NefProx(1, 1);
            model.addLearningSet(new double[0, 1], new double[0, 1]);
            // With zero pattern rows, Train throws IndexOutOfRangeException rather than returning
            // an untrained model.
            Assert.Throws<IndexOutOfRangeException>(() => model.Train());
        }
    }
}
