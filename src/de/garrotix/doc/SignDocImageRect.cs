namespace de.garrotix.doc
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Integer rectangle given by two corners, laid out as the engine's SIGNDOC_ImageRect so that
    /// it is handed to the engine as it stands.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SignDocImageRect
    {
        private int mX1;
        private int mY1;
        private int mX2;
        private int mY2;

        public SignDocImageRect(int aX1, int aY1, int aX2, int aY2)
        {
            this.mX1 = aX1;
            this.mY1 = aY1;
            this.mX2 = aX2;
            this.mY2 = aY2;
        }
    }
}
