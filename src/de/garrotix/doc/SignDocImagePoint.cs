namespace de.garrotix.doc
{
    /// <summary>
    /// Immutable integer point in image or window coordinates; it holds no native resources.
    /// </summary>
    public sealed class SignDocImagePoint
    {
        private int mX;
        private int mY;

        public SignDocImagePoint(int aX, int aY)
        {
            this.mX = aX;
            this.mY = aY;
        }
        public int getX()
        {
            return this.mX;
        }
        public int getY()
        {
            return this.mY;
        }
    }
}
