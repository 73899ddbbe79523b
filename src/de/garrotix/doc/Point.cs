namespace de.garrotix.doc
{
    /// <summary>
    /// Plain managed point in document coordinates; it holds no native resources.
    /// </summary>
    public sealed class Point
    {
        private double mX;
        private double mY;

        public Point(double aX, double aY)
        {
            this.mX = aX;
            this.mY = aY;
        }
        public double getX()
        {
            return this.mX;
        }
        public double getY()
        {
            return this.mY;
        }
    }
}
