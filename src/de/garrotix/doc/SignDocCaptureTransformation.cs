/*
 * Holds an integer offset and a floating-point factor for each of the x and y axes. The values are
 * fixed at construction and can only be read afterward, so an instance never changes once created.
 */
namespace de.garrotix.doc
{
    public sealed class SignDocCaptureTransformation
    {
        private int mAddX;
        private double mFactorX;
        private int mAddY;
        private double mFactorY;
        
        /// <summary>
        /// Copies all four fields from aSource, which must not be null.
        /// </summary>
        public SignDocCaptureTransformation(SignDocCaptureTransformation aSource)
        {
            this.mAddX = aSource.mAddX;
            this.mFactorX = aSource.mFactorX;
            this.mAddY = aSource.mAddY;
            this.mFactorY = aSource.mFactorY;
        }
        public SignDocCaptureTransformation(int aAddX, double aFactorX, int aAddY, double aFactorY)
        {
            this.mAddX = aAddX;
            this.mFactorX = aFactorX;
            this.mAddY = aAddY;
            this.mFactorY = aFactorY;
        }
        public int getAddX()
        {
            return this.mAddX;
        }
        public double getFactorX()
        {
            return this.mFactorX;
        }
        public int getAddY()
        {
            return this.mAddY;
        }
        public double getFactorY()
        {
            return this.mFactorY;
        }
    }
}
