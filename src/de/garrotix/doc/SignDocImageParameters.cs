/*
 * Stores named colour and string values in a native image parameters object that this wrapper owns
 * or merely borrows. mOwn tells destroy whether to delete the native object. The public
 * constructors and clone always produce owned objects, while the internal constructor takes the
 * flag from interop code. Every getter and setter converts the name to a native string first.
 * Colours cross the boundary as native pointers, built into managed objects by
 * Memory.encapsulateColor and unwrapped by op_Implicit.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocImageParameters : IDisposable
    {
        private unsafe SIGNDOC_ImageParameters* mParameters;
        /// <summary>
        /// When false, destroy forgets the pointer without deleting it.
        /// </summary>
        private bool mOwn;

        private unsafe void destroy()
        {
            SIGNDOC_ImageParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                if (this.mOwn)
                {
                    Module1.SIGNDOC_ImageParameters_delete(this.mParameters);
                }
                this.mParameters = null;
            }
        }

        internal unsafe SignDocImageParameters(SIGNDOC_ImageParameters* aParameters, [MarshalAs(UnmanagedType.U1)] bool aOwn)
        {
            // The pointer and flag are stored without checks, so a borrowed native object must
            // stay valid for as long as this wrapper is used.
            this.mParameters = aParameters;
            this.mOwn = aOwn;
        }

        /// <summary>
        /// New, empty image parameters owned by this wrapper.
        /// </summary>
        public unsafe SignDocImageParameters()
        {
            this.mParameters = Module1.SIGNDOC_ImageParameters_new();
            this.mOwn = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes its own copy of the native parameters of aSource, so the copy is always owned.
        /// </summary>
        public unsafe SignDocImageParameters(SignDocImageParameters aSource)
        {
            // The native object is cloned from aSource whether aSource owns it or only borrows it.
            this.mParameters = Module1.SIGNDOC_ImageParameters_clone(aSource.mParameters);
            this.mOwn = true;
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_ImageParameters* op_Implicit()
        {
            return this.mParameters;
        }

        ~SignDocImageParameters()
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
        /// A copy of the colour stored under aName, or null where the parameters have none.
        /// </summary>
        public unsafe SignDocColor getColor(string aName)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            // The native result goes to Memory.encapsulateColor, which builds the managed colour.
            SignDocColor lColor = Memory.encapsulateColor(Module1.SIGNDOC_ImageParameters_getColor(this.mParameters, lName));
            GC.KeepAlive(this);
            return lColor;
        }

        /// <summary>
        /// The string stored under aName, or null where the parameters have none.
        /// </summary>
        public unsafe string getString(string aName)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            // Memory.makeFromCString turns the native string into a managed string.
            string lValue = Memory.makeFromCString(Module1.SIGNDOC_ImageParameters_getString(this.mParameters, lName));
            GC.KeepAlive(this);
            return lValue;
        }

        /// <summary>
        /// The engine keeps its own copy of aValue.
        /// </summary>
        public unsafe void setColor(string aName, SignDocColor aValue)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            // aValue must not be null, since op_Implicit is called on it to reach the native
            // colour.
            Module1.SIGNDOC_ImageParameters_setColor(this.mParameters, lName, aValue.op_Implicit());
            // Keeps the colour wrapper reachable until the native call has read through its
            // pointer.
            GC.KeepAlive(aValue);
            GC.KeepAlive(this);
        }

        public unsafe void setString(string aName, string aValue)
        {
            UnmanagedArray lNameBuffer = null;
            sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
            UnmanagedArray lValueBuffer = null;
            // The name and the value are each converted through a buffer of their own before the
            // single native call.
            sbyte* lValue = Module1.makeCString(aValue, ref lValueBuffer, false);
            Module1.SIGNDOC_ImageParameters_setString(this.mParameters, lName, lValue);
            GC.KeepAlive(this);
        }

        public SignDocImageParameters clone()
        {
            // Produces an owned copy even when this wrapper only borrows its parameters.
            return new SignDocImageParameters(this);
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
