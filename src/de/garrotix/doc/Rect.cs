namespace de.garrotix.doc
{
    /// <summary>
    /// Plain managed rectangle given by two corners; it holds no native resources.
    /// </summary>
    public sealed class Rect
    {
        private double mX1;
        private double mY1;
        private double mX2;
        private double mY2;

        /// <summary>
        /// All corners start at zero.
        /// </summary>
        public Rect()
        {
        }
        public Rect(double aX1, double aY1, double aX2, double aY2)
        {
            this.mX1 = aX1;
            this.mY1 = aY1;
            this.mX2 = aX2;
            this.mY2 = aY2;
        }
    }
}
