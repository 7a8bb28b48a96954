/*
 * Stores one fuzzy set's parameters and gives its membership degree for a crisp value, with the
 * triangular, trapezoidal or Gaussian form passed in by the caller. MF holds a degree that
 * uOutput.Defuzz reads as the set's activation.
 */
using System;

namespace CNefProx
{
    class FuzzySet
    {
        public double a;
        public double b;
        public double c;
        public double d;
        private double d_a;   //vertex for user modification
        private double d_b;   //central vertex
        private double d_c;
        private double d_d;   //last vertex for the membership
        private double mf;    //membership degree
        public double gf;     //shape constant for gaussian model
        public bool ls;       //determines if the curve is left-sided
        public bool rs;       //determines if the curve is right-sided

        public FuzzySet()
        {
        }

        public double D_a
        {
            get { return d_a; }
            set { d_a = value; }
        }
        public double D_b
        {
            get { return d_b; }
            set { d_b = value; }
        }
        public double D_c
        {
            get { return d_c; }
            set { d_c = value; }
        }
        public double D_d
        {
            get { return d_d; }
            set { d_d = value; }
        }
        public double MF
        {
            get { return mf; }
            set { mf = value; }
        }

        /// <summary>
        /// Forms not matched by any case return 0. For a triangle with a=0, b=2, c=4 and x=3, the
        /// falling edge gives (4-3)/(4-2)=0.5, and without shoulder flags x at or below a, or at or
        /// beyond c, gives 0.
        /// </summary>
        public double MF_Degree(double x, FuzzyPartition.FuzzyForm form)
        {
            double mfr = 0.0;
            double z;
            switch (form)
            {
                case FuzzyPartition.FuzzyForm.Triangle:
                    // A left-shoulder set stays at 1 for every x below b, and a right-shoulder set
                    // stays at 1 for every x above it.
                    if ((x < b && ls) || (x > b && rs))
                    {
                        mfr = 1;
                    }
                    else if (x >= b && x < c)
                    {
                        mfr = (c - x) / (c - b);
                    }
                    else if (x > a && x < b)
                    {
                        mfr = (x - a) / (b - a);
                    }
                    else
                        mfr = 0;
                    break;
                case FuzzyPartition.FuzzyForm.Trapezoid:
                    // The plateau is tested first, so the falling branch only sees x > c; with
                    // a=0, b=1, c=3, d=5 and x=4 the degree is (5-4)/(5-3)=0.5.
                    if (((x < b && ls) || (x > c && rs)) || (x >= b && x <= c))
                    {
                        mfr = 1;
                    }
                    else if (x >= c && x < d)
                    {
                        mfr = (d - x) / (d - c);
                    }
                    else if (x < b && x > a)
                    {
                        mfr = (x - a) / (b - a);
                    }
                    else
                        mfr = 0;
                    break;
                case FuzzyPartition.FuzzyForm.Gaussian:
                    if ((x < b && ls) || (x > b && rs))
                    {
                        mfr = 1;
                    }
                    else
                    {
                        // b is the centre and a scales the width: gf=1, a=2, b=0 and x=2 give z=-1
                        // and a degree of e^-1, about 0.37.
                        z = gf * (b - x) / a;
                        mfr = Math.Exp(-Math.Pow(z, 2));
                    }
                    break;
            }
            return mfr;
        }
    }
}
