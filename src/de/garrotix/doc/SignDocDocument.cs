/*
 * Owns a native document and creates line, free-text and stamp annotations on it. The overloads
 * taking Point values check both points for null and unpack them into coordinates for the double
 * overloads. Those pass mDoc and the numbers to the native creation function and wrap the returned
 * pointer through Memory.encapsulateAnnotation. closeDocument deletes the native document and
 * clears mDoc. Dispose and the finalizer both go through it, so closing twice does nothing the
 * second time.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocDocument : IDisposable
    {
        private unsafe SIGNDOC_Document* mDoc;

        internal unsafe SIGNDOC_Document* op_Implicit()
        {
            return this.mDoc;
        }

        internal unsafe SignDocDocument(SIGNDOC_Document* aDoc)
        {
            // The pointer is taken over as it is, and closeDocument deletes it later.
            this.mDoc = aDoc;
        }
        ~SignDocDocument()
        {
            this.@finalize();
        }

        private void @finalize()
        {
            this.closeDocument();
        }
        private void @finalize_builtin()
        {
            this.closeDocument();
        }
        /// <summary>
        /// Public so callers can release the native document before the wrapper is disposed. After
        /// it returns mDoc is null, and the annotation methods would pass that null to the native
        /// library.
        /// </summary>
        public unsafe void closeDocument()
        {
            SIGNDOC_Document* doc = this.mDoc;
            if (doc != null)
            {
                Module1.SIGNDOC_Document_delete(doc);
                this.mDoc = null;
            }
        }

        public SignDocAnnotation createLineAnnotation(Point aStart, Point aEnd)
        {
            // ReferenceEquals compares references only, whatever equality Point defines, and a
            // null point leads to the exception below instead of a call.
            if ((!object.ReferenceEquals(aStart, null)) && (!object.ReferenceEquals(aEnd, null)))
            {
                // For instance, start (10, 20) and end (110, 20) become createLineAnnotation(10,
                // 20, 110, 20).
                SignDocAnnotation annotation = this.createLineAnnotation(aStart.getX(), aStart.getY(), aEnd.getX(), aEnd.getY());
                GC.KeepAlive(this);
                return annotation;
            }
            else
            {
                throw Memory.makeUnexpectedErrorException("aStart or aEnd is null");
            }
        }

        public SignDocAnnotation createFreeTextAnnotation(Point aLowerLeft, Point aUpperRight)
        {
            if ((!object.ReferenceEquals(aLowerLeft, null)) && (!object.ReferenceEquals(aUpperRight, null)))
            {
                // The lower-left corner supplies the first x and y and the upper-right corner the
                // second, so (0, 0) and (200, 50) give (0, 0, 200, 50).
                SignDocAnnotation annotation = this.createFreeTextAnnotation(aLowerLeft.getX(), aLowerLeft.getY(), aUpperRight.getX(), aUpperRight.getY());
                GC.KeepAlive(this);
                return annotation;
            }
            else
            {
                throw Memory.makeUnexpectedErrorException("aLowerLeft or aUpperRight is null");
            }
        }

        public SignDocAnnotation createStampAnnotation(Point aLowerLeft, Point aUpperRight)
        {
            if ((!object.ReferenceEquals(aLowerLeft, null)) && (!object.ReferenceEquals(aUpperRight, null)))
            {
                // Same unpacking as the free-text case, corner by corner.
                SignDocAnnotation annotation = this.createStampAnnotation(aLowerLeft.getX(), aLowerLeft.getY(), aUpperRight.getX(), aUpperRight.getY());
                GC.KeepAlive(this);
                return annotation;
            }
            else
            {
                throw Memory.makeUnexpectedErrorException("aLowerLeft or aUpperRight is null");
            }
        }

        /// <summary>
        /// The engine creates the annotation from the two end points; the caller disposes it.
        /// </summary>
        public unsafe SignDocAnnotation createLineAnnotation(double aStartX, double aStartY, double aEndX, double aEndY)
        {
            // The native call creates the annotation on mDoc, and Memory.encapsulateAnnotation
            // turns the returned pointer into the managed object.
            SignDocAnnotation annotation = Memory.encapsulateAnnotation(Module1.SIGNDOC_Document_createLineAnnotation(this.mDoc, aStartX, aStartY, aEndX, aEndY));
            // Keeps the document alive until the native call returns, so its finalizer cannot
            // close mDoc while the annotation is being created.
            GC.KeepAlive(this);
            return annotation;
        }

        public unsafe SignDocAnnotation createFreeTextAnnotation(double aX1, double aY1, double aX2, double aY2)
        {
            SignDocAnnotation annotation = Memory.encapsulateAnnotation(Module1.SIGNDOC_Document_createFreeTextAnnotation(this.mDoc, aX1, aY1, aX2, aY2));
            GC.KeepAlive(this);
            return annotation;
        }

        public unsafe SignDocAnnotation createStampAnnotation(double aX1, double aY1, double aX2, double aY2)
        {
            SignDocAnnotation annotation = Memory.encapsulateAnnotation(Module1.SIGNDOC_Document_createStampAnnotation(this.mDoc, aX1, aY1, aX2, aY2));
            GC.KeepAlive(this);
            return annotation;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is not read; both paths close the document the same way.
            this.closeDocument();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
