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
    }
}
