/*
 * Holds one mutable signature point made of int x, y, pressure and time values. Constructors that
 * take no time set it to -1, and the parameterless one also sets x, y and pressure to zero. Each
 * field has its own getter and setter.
 */
namespace de.garrotix.doc
{
    public sealed class SignDocSignatureSample
    {
        private int mX;
        private int mY;
        private int mP;
        private int mT;

        public SignDocSignatureSample(int aX, int aY, int aP, int aT)
        {
            this.mX = aX;
            this.mY = aY;
            this.mP = aP;
            this.mT = aT;
        }

        public SignDocSignatureSample(int aX, int aY, int aP)
        {
            this.mX = aX;
            this.mY = aY;
            this.mP = aP;
            // -1 is the same time value the parameterless constructor uses.
            this.mT = -1;
        }

        public SignDocSignatureSample()
        {
            this.mX = 0;
            this.mY = 0;
            this.mP = 0;
            this.mT = -1;
        }

        public int GetX()
        {
            return this.mX;
        }

        public void setX(int aX)
        {
            this.mX = aX;
        }

        public int GetY()
        {
            return this.mY;
        }

        public void setY(int aY)
        {
            this.mY = aY;
        }

        public int GetPressure()
        {
            return this.mP;
        }

        public void setP(int aP)
        {
            this.mP = aP;
        }

        public int GetTime()
        {
            return this.mT;
        }

        public void setT(int aT)
        {
            this.mT = aT;
        }
    }
}
