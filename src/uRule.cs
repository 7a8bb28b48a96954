/*
 * Holds one fuzzy rule as integer arrays sized by the input and output counts, with a firing
 * degree MF and an Error value. It also supplies the T-norm that uOutput.Defuzz uses to clip
 * output sets.
 */
namespace CNefProx
{
    class uRule
    {
        public int[] antecedent;
        public int[] conclusion;
        public int[] imaxs;
        public int[] omaxs;
        private double mf;
        private double error;

        public uRule(int jInput, int jOutput)
        {
            antecedent = new int[jInput];
            conclusion = new int[jOutput];
            imaxs = new int[jInput];
            omaxs = new int[jOutput];
        }

        public double MF
        {
            get { return mf; }
            set { mf = value; }
        }
        public double Error
        {
            get { return error; }
            set { error = value; }
        }
        /// <summary>
        /// With x=0.3 and y=0.5, min gives 0.3 and product gives 0.15.
        /// </summary>
        public static double Compute_TNorm(double x, double y, bool min)
        {
            if (min)
            {
                if (x < y)
                    return x;
                else
                    return y;
            }
            else
                return x * y;
        }
    }
}
