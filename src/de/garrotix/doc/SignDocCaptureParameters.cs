/*
 * Holds named numeric capture parameters in a native object that the wrapper either owns or only
 * borrows. mOwn decides whether destroy deletes the native object. The public constructors and
 * clone always create an owned object, while the internal constructor takes the flag from its
 * caller. Each lookup first converts the name to a native string, and getNumber boxes its result
 * so that a missing entry can be told apart from a stored zero.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocCaptureParameters : IDisposable
    {
        private unsafe SIGNDOC_CaptureParameters* mParameters;
        /// <summary>
        /// When false the native object is not this wrapper's to free, and destroy only forgets the
        /// pointer instead of deleting it.
        /// </summary>
        private bool mOwn;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                if (this.mOwn)
                {
                    Module1.SIGNDOC_CaptureParameters_delete(this.mParameters);
                }
                this.mParameters = null;
            }
        }

        internal unsafe SignDocCaptureParameters(SIGNDOC_CaptureParameters* aParameters, [MarshalAs(UnmanagedType.U1)] bool aOwn)
        {
            // The fields stay null and false until the check passes. If the constructor throws,
            // the finalizer still runs for the half-built object and deletes nothing.
            this.mParameters = null;
            this.mOwn = false;
            if (aParameters == null)
            {
                throw Memory.makeUnexpectedErrorException("aParameters must not be null");
            }
            this.mParameters = aParameters;
            this.mOwn = aOwn;
        }

        /// <summary>
        /// New, empty capture parameters owned by this wrapper.
        /// </summary>
        public unsafe SignDocCaptureParameters()
        {
            this.mParameters = Module1.SIGNDOC_CaptureParameters_new();
            this.mOwn = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes its own copy of the native parameters of aSource, so the copy is always owned.
        /// </summary>
        public unsafe SignDocCaptureParameters(SignDocCaptureParameters aSource)
        {
            this.mParameters = Module1.SIGNDOC_CaptureParameters_clone(aSource.mParameters);
            this.mOwn = true;
            // Keeps aSource reachable until the native clone has read its parameters, so its
            // finalizer cannot delete them during the copy.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_CaptureParameters* op_Implicit()
        {
            return this.mParameters;
        }

        ~SignDocCaptureParameters()
        {
            this.@finalize();
        }

        private void @finalize()
        {
            this.destroy();
        }
        private void @finalize_builtin()
        {
            this.destroy();
        }

        /// <summary>
        /// The number stored under aName, boxed, or null where the parameters have none.
        /// </summary>
        public unsafe System.ValueType getNumber(string aName)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            double lValue = 0;
            // The native call writes the value through &lValue and returns nonzero only when aName
            // exists.
            int lFound = Module1.SIGNDOC_CaptureParameters_getNumber(this.mParameters, lName, &lValue);
            GC.KeepAlive(this);
            // For example, a stored 2.5 comes back as a boxed 2.5, while an unknown name returns
            // null rather than the 0 left in lValue.
            if (lFound == 0)
            {
                return null;
            }
            return lValue;
        }

        public unsafe void setNumber(string aName, double aValue)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            Module1.SIGNDOC_CaptureParameters_setNumber(this.mParameters, lName, aValue);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Even when this wrapper only borrows its native object, the clone owns its copy.
        /// </summary>
        public SignDocCaptureParameters clone()
        {
            return new SignDocCaptureParameters(this);
        }
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.destroy();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
