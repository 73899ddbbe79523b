/*
 * Owns native match parameters, deletes them when disposed or finalized, and can duplicate them.
 * The internal constructor takes over a pointer handed in by interop code. Public copying clones
 * the native object, so a copy and its source never share one.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocMatchParameters : IDisposable
    {
        private unsafe SIGNDOC_MatchParameters* mParameters;

        private unsafe void destroy()
        {
            SIGNDOC_MatchParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                Module1.SIGNDOC_MatchParameters_delete(parameters);
                this.mParameters = null;
            }
        }

        internal unsafe SignDocMatchParameters(SIGNDOC_MatchParameters* aParameters)
        {
            // Stored without a check, and destroy deletes it later, so the caller gives the
            // pointer up here.
            this.mParameters = aParameters;
        }

        /// <summary>
        /// Takes its own copy of the native parameters of aSource.
        /// </summary>
        public unsafe SignDocMatchParameters(SignDocMatchParameters aSource)
        {
            this.mParameters = Module1.SIGNDOC_MatchParameters_clone(aSource.mParameters);
            // aSource must stay alive until the native clone has read its parameters.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_MatchParameters* op_Implicit()
        {
            return this.mParameters;
        }

        ~SignDocMatchParameters()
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

        public SignDocMatchParameters clone()
        {
            // Delegates to the copy constructor, which yields a separately owned native object.
            return new SignDocMatchParameters(this);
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
