/*
 * Wraps a native colour handle for managed callers: the two factory methods ask the engine for a
 * gray or RGB colour and hand the pointer to the private constructor, which takes ownership of it.
 * Each getter reads from the native colour and then keeps the wrapper reachable, so the finalizer
 * cannot delete the colour in the middle of the call. Dispose and the finalizer both end in
 * destroy, which deletes the handle once and then nulls it.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// Owns a native colour, a gray intensity or an RGB triple, and deletes it on disposal or
    /// finalization.
    /// </summary>
    public sealed class SignDocColor : IDisposable
    {
        private unsafe SIGNDOC_Color* mColor;

        private unsafe void destroy()
        {
            // Clearing mColor after the delete means a later call, from Dispose or from the
            // finalizer, finds null and deletes nothing.
            SIGNDOC_Color* color = this.mColor;
            if (color != null)
            {
                Module1.SIGNDOC_Color_delete(color);
                this.mColor = null;
            }
        }

        /// <summary>
        /// Takes ownership of aColor; destroy deletes it.
        /// </summary>
        internal unsafe SignDocColor(SIGNDOC_Color* aColor)
        {
            this.mColor = aColor;
            // A null pointer is rejected with an exception; since mColor is then null, the
            // finalizer of the half-built object deletes nothing.
            if (aColor == null)
            {
                throw Memory.makeUnexpectedErrorException("aColor must not be NULL");
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A gray colour of the given intensity, 0 (black) to 255 (white).
        /// </summary>
        public static unsafe SignDocColor createGray(int aIntensity)
        {
            return new SignDocColor(Module1.SIGNDOC_Color_createGray(aIntensity));
        }

        /// <summary>
        /// An RGB colour; each component runs from 0 to 255.
        /// </summary>
        public static unsafe SignDocColor createRGB(int aRed, int aGreen, int aBlue)
        {
            return new SignDocColor(Module1.SIGNDOC_Color_createRGB(aRed, aGreen, aBlue));
        }

        /// <summary>
        /// Hands out the raw pointer without keeping this object alive, so the pointer is valid
        /// only while the wrapper is neither disposed nor finalized.
        /// </summary>
        internal unsafe SIGNDOC_Color* op_Implicit()
        {
            return this.mColor;
        }

        ~SignDocColor()
        {
            this.destroy();
        }

        public unsafe ColorType getType()
        {
            int type = Module1.SIGNDOC_Color_getType(this.mColor);
            GC.KeepAlive(this);
            // The engine's int is cast straight to ColorType.
            return (ColorType)type;
        }
        public unsafe int getIntensity()
        {
            int intensity = Module1.SIGNDOC_Color_getIntensity(this.mColor);
            GC.KeepAlive(this);
            return intensity;
        }
        public unsafe int getRed()
        {
            int red = Module1.SIGNDOC_Color_getRed(this.mColor);
            GC.KeepAlive(this);
            return red;
        }
        public unsafe int getGreen()
        {
            int green = Module1.SIGNDOC_Color_getGreen(this.mColor);
            GC.KeepAlive(this);
            return green;
        }
        public unsafe int getBlue()
        {
            int blue = Module1.SIGNDOC_Color_getBlue(this.mColor);
            GC.KeepAlive(this);
            return blue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.destroy();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because destroy has already deleted the native colour.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
