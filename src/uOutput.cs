/*
 * Turns the activation degrees stored on an output partition's fuzzy sets into one crisp value in
 * Output. Defuzz reads each set's MF and, by IsMOM, either averages one representative point per
 * active set weighted by MF, or samples the partition's range. When sampling, it clips each set at
 * its MF with uRule.Compute_TNorm, merges the clipped sets with the max S-norm and takes the
 * centroid. The partition and its degrees must be in place before Defuzz is called.
 */
using System;

namespace CNefProx
{
    class uOutput
    {
        private FuzzyPartition outputProp;
        private double output;

        /*
        * If true, the mean-of maxima method of defuzzification will be used.
        * Else the centre of gravity (centroid) method will be used.
        * */
        private bool isMOM;

        public uOutput(FuzzyPartition fp)
        {
            OutProp = fp;
        }

        public double Output
        {
            get { return output; }
            set { output = value; }
        }

        public FuzzyPartition OutProp
        {
            get { return outputProp; }
            set { outputProp = value; }
        }

        public bool IsMOM
        {
            get { return isMOM; }
            set { isMOM = value; }
        }
        /// <summary>
        /// Max S-norm: Compute_SNorm(0.2, 0.7) returns 0.7, and equal inputs return y.
        /// </summary>
        public static double Compute_SNorm(double x, double y)
        {
            if (x > y)
                return x;
            else
                return y;
        }

        /// <summary>
        /// Both branches share the num and den accumulators, so the IsMOM and !IsMOM tests must
        /// stay mutually exclusive, or MOM sums would leak into the centroid.
        /// </summary>
        public void Defuzz()
        {
            double num = 0.0;
            double den = 0.0;
            double delta, y, dummy;
            dummy = 0.0;
            double mm = 0.0;

            if (IsMOM)
            {
                // mean-of-maxima (MOM) defuzzification
                for (int j = 0; j < OutProp.JLing; j++)
                {
                    // Sets with MF of 0 are skipped, which also keeps Math.Log in the Gaussian
                    // case away from zero.
                    if (OutProp.fuzzySet[j].MF > 0)
                    {
                        switch (OutProp.Form)
                        {
                            case FuzzyPartition.FuzzyForm.Triangle:
                                if (OutProp.fuzzySet[j].ls == true)
                                {
                                    // For a left shoulder the cut runs from a to the right edge at
                                    // height MF, and the right-shoulder case mirrors this from the
                                    // left edge to c.
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].a + OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b - OutProp.fuzzySet[j].c) + OutProp.fuzzySet[j].c) / 2);
                                }
                                else if (OutProp.fuzzySet[j].rs == true)
                                {
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].c + OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b - OutProp.fuzzySet[j].a) + OutProp.fuzzySet[j].a) / 2);
                                }
                                else
                                {
                                    // Midpoint of the triangle's cut at height MF, between
                                    // a+MF(b-a) and c-MF(c-b); with a=0, b=2, c=6 and MF=0.5 that
                                    // is (1+4)/2=2.5.
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].MF * (2 * OutProp.fuzzySet[j].b - OutProp.fuzzySet[j].c - OutProp.fuzzySet[j].a) + OutProp.fuzzySet[j].a + OutProp.fuzzySet[j].c) / 2);
                                }
                                break;
                            case FuzzyPartition.FuzzyForm.Trapezoid:
                                if (OutProp.fuzzySet[j].ls == true)
                                {
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].b + OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].c - OutProp.fuzzySet[j].d) + OutProp.fuzzySet[j].d) / 2);
                                }
                                else if (OutProp.fuzzySet[j].rs == true)
                                {
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].c + OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b - OutProp.fuzzySet[j].a) + OutProp.fuzzySet[j].a) / 2);
                                }
                                else
                                {
                                    // Midpoint of the trapezoid's cut at height MF, between
                                    // a+MF(b-a) and d-MF(d-c). The shoulder cases above put b or c
                                    // in place of the open side.
                                    num += OutProp.fuzzySet[j].MF * ((OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b + OutProp.fuzzySet[j].c - OutProp.fuzzySet[j].a - OutProp.fuzzySet[j].d) + OutProp.fuzzySet[j].a + OutProp.fuzzySet[j].d) / 2);
                                }
                                break;
                            case FuzzyPartition.FuzzyForm.Gaussian:
                                if (OutProp.fuzzySet[j].ls == true)
                                {
                                    num += OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b + OutProp.fuzzySet[j].a * Math.Sqrt(-Math.Log(OutProp.fuzzySet[j].MF)) / (2 * OutProp.GF));
                                }
                                else if (OutProp.fuzzySet[j].rs == true)
                                {
                                    num += OutProp.fuzzySet[j].MF * (OutProp.fuzzySet[j].b - OutProp.fuzzySet[j].a * Math.Sqrt(-Math.Log(OutProp.fuzzySet[j].MF)) / (2 * OutProp.GF));
                                }
                                else
                                {
                                    // A non-shoulder Gaussian contributes its centre b. Shoulder
                                    // sets move off b by a*sqrt(-ln MF)/(2*GF), which is 0 when MF
                                    // is 1.
                                    num += OutProp.fuzzySet[j].MF * OutProp.fuzzySet[j].b;
                                }
                                break;
                        }
                        den += OutProp.fuzzySet[j].MF;
                    }
                }
                // den is the sum of activation degrees; with no active set Output falls back to 0
                // instead of dividing by zero.
                if (den > 0)
                    Output = num / den;
                else
                    Output = 0;
            }
            if (!IsMOM)
            {
                // center-of-gravity (COG) defuzzification
                delta = (OutProp.Upper - OutProp.Lower) / 100;
                y = OutProp.Lower;
                while (y <= outputProp.Upper)
                {
                    dummy = 0;
                    for (int j = 0; j < outputProp.JLing; j++)
                    {
                        if (OutProp.fuzzySet[j].MF > 0)
                        {
                            switch (OutProp.Form)
                            {
                                case FuzzyPartition.FuzzyForm.Triangle:
                                    // Limiting samples to a..c (a..d for trapezoids) also confines
                                    // shoulder sets, which MF_Degree would otherwise hold at 1
                                    // beyond their support; Gaussian sets have no such limit.
                                    if (y >= OutProp.fuzzySet[j].a && y <= OutProp.fuzzySet[j].c)
                                    {
                                        // Clips the set at its activation, with NefProx.TnormMin
                                        // choosing min or product, while dummy keeps the largest
                                        // clipped value over all sets at this sample.
                                        mm = uRule.Compute_TNorm(OutProp.fuzzySet[j].MF, OutProp.fuzzySet[j].MF_Degree(y, OutProp.Form), NefProx.TnormMin);
                                        dummy = Compute_SNorm(dummy, mm);
                                    }
                                    break;
                                case FuzzyPartition.FuzzyForm.Trapezoid:
                                    if (y >= OutProp.fuzzySet[j].a && y <= OutProp.fuzzySet[j].d)
                                    {
                                        mm = uRule.Compute_TNorm(OutProp.fuzzySet[j].MF, OutProp.fuzzySet[j].MF_Degree(y, OutProp.Form), NefProx.TnormMin);
                                        dummy = Compute_SNorm(dummy, mm);
                                    }
                                    break;
                                case FuzzyPartition.FuzzyForm.Gaussian:
                                    mm = uRule.Compute_TNorm(OutProp.fuzzySet[j].MF, OutProp.fuzzySet[j].MF_Degree(y, OutProp.Form), NefProx.TnormMin);
                                    dummy = Compute_SNorm(dummy, mm);
                                    break;
                            }

                        }
                    }
                    // For a single triangle with a=0, b=5, c=10 and MF=0.5 on a range of 0..10,
                    // the clipped shape is symmetric and num/den comes out at 5.
                    num = num + y * dummy;
                    den = den + dummy;
                    y = y + delta;
                }
                if (den > 0)
                    Output = num / den;
                else
                    Output = 0;
            }
        }
    }
}
