/*
 * Maps engine error codes to exception types, and wraps native annotation and attachment objects
 * so that disposing the wrapper or finalizing it deletes them. Each SignDocException subclass only
 * passes a fixed ErrorCode and the message to the base, so callers can catch by type or branch on
 * getErrorCode. Each wrapper takes a non-null native pointer in its constructor and hands it out
 * raw through op_Implicit. It frees the object through destroy, which clears the field so that a
 * later call finds null and deletes nothing.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    /// <summary>
    /// Base of the engine's exceptions; it keeps the error code next to the message.
    /// </summary>
    public class SignDocException : Exception
    {
        /// <summary>
        /// Set once by the constructor and never changed afterwards; each subclass in this
        /// namespace fixes it to its own ErrorCode value.
        /// </summary>
        private ErrorCode mErrorCode;

        public SignDocException(ErrorCode aErrorCode, string aMessage) : base(aMessage)
        {
            mErrorCode = aErrorCode;
        }

        /// <summary>
        /// Returns the code given at construction, for example ErrorCode.FontNotFound for a
        /// SignDocFontNotFoundException, so a handler can branch on the code without testing each
        /// exception type.
        /// </summary>
        public ErrorCode getErrorCode()
        {
            return mErrorCode;
        }
    }

    /// <summary>
    /// Like every subclass below, this only supplies its fixed ErrorCode; the message is passed to
    /// the base unchanged.
    /// </summary>
    public sealed class SignDocFontNotFoundException : SignDocException
    {
        public SignDocFontNotFoundException(string aMessage) : base(ErrorCode.FontNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidProfileException : SignDocException
    {
        public SignDocInvalidProfileException(string aMessage) : base(ErrorCode.InvalidProfile, aMessage)
        {
        }
    }

    public sealed class SignDocIOErrorException : SignDocException
    {
        public SignDocIOErrorException(string aMessage) : base(ErrorCode.IoError, aMessage)
        {
        }
    }

    public sealed class SignDocNotSupportedException : SignDocException
    {
        public SignDocNotSupportedException(string aMessage) : base(ErrorCode.NotSupported, aMessage)
        {
        }
    }

    public sealed class SignDocNotVerifiedException : SignDocException
    {
        public SignDocNotVerifiedException(string aMessage) : base(ErrorCode.NotVerified, aMessage)
        {
        }
    }

    public sealed class SignDocPageNotFoundException : SignDocException
    {
        public SignDocPageNotFoundException(string aMessage) : base(ErrorCode.PageNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocPropertyNotFoundException : SignDocException
    {
        public SignDocPropertyNotFoundException(string aMessage) : base(ErrorCode.PropertyNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocTypeMismatchException : SignDocException
    {
        public SignDocTypeMismatchException(string aMessage) : base(ErrorCode.TypeMismatch, aMessage)
        {
        }
    }

    public sealed class SignDocWrongCollectionException : SignDocException
    {
        public SignDocWrongCollectionException(string aMessage) : base(ErrorCode.WrongCollection, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidArgumentException : SignDocException
    {
        public SignDocInvalidArgumentException(string aMessage) : base(ErrorCode.InvalidArgument, aMessage)
        {
        }
    }

    public sealed class SignDocFieldNotFoundException : SignDocException
    {
        public SignDocFieldNotFoundException(string aMessage) : base(ErrorCode.FieldNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidImageException : SignDocException
    {
        public SignDocInvalidImageException(string aMessage) : base(ErrorCode.InvalidImage, aMessage)
        {
        }
    }

    public sealed class SignDocFieldExistsException : SignDocException
    {
        public SignDocFieldExistsException(string aMessage) : base(ErrorCode.FieldExists, aMessage)
        {
        }
    }

    public sealed class SignDocLicenseErrorException : SignDocException
    {
        public SignDocLicenseErrorException(string aMessage) : base(ErrorCode.LicenseError, aMessage)
        {
        }
    }

    public sealed class SignDocUnexpectedErrorException : SignDocException
    {
        public SignDocUnexpectedErrorException(string aMessage) : base(ErrorCode.UnexpectedError, aMessage)
        {
        }
    }

    public sealed class SignDocCancelledException : SignDocException
    {
        public SignDocCancelledException(string aMessage) : base(ErrorCode.Cancelled, aMessage)
        {
        }
    }

    public sealed class SignDocNoBiometricDataException : SignDocException
    {
        public SignDocNoBiometricDataException(string aMessage) : base(ErrorCode.NoBiometricData, aMessage)
        {
        }
    }

    public sealed class SignDocFieldNotSignedException : SignDocException
    {
        public SignDocFieldNotSignedException(string aMessage) : base(ErrorCode.FieldNotSigned, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidSignatureException : SignDocException
    {
        public SignDocInvalidSignatureException(string aMessage) : base(ErrorCode.InvalidSignature, aMessage)
        {
        }
    }

    public sealed class SignDocAnnotationNotFoundException : SignDocException
    {
        public SignDocAnnotationNotFoundException(string aMessage) : base(ErrorCode.AnnotationNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocAttachmentNotFoundException : SignDocException
    {
        public SignDocAttachmentNotFoundException(string aMessage) : base(ErrorCode.AttachmentNotFound, aMessage)
        {
        }
    }

    public sealed class SignDocAttachmentExistsException : SignDocException
    {
        public SignDocAttachmentExistsException(string aMessage) : base(ErrorCode.AttachmentExists, aMessage)
        {
        }
    }

    public sealed class SignDocNoCertificateException : SignDocException
    {
        public SignDocNoCertificateException(string aMessage) : base(ErrorCode.NoCertificate, aMessage)
        {
        }
    }

    public sealed class SignDocAmbiguousCertificateException : SignDocException
    {
        public SignDocAmbiguousCertificateException(string aMessage) : base(ErrorCode.AmbiguousCertificate, aMessage)
        {
        }
    }

    public sealed class SignDocNotAllowedException : SignDocException
    {
        public SignDocNotAllowedException(string aMessage) : base(ErrorCode.NotAllowed, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidStructureException : SignDocException
    {
        public SignDocInvalidStructureException(string aMessage) : base(ErrorCode.InvalidStructure, aMessage)
        {
        }
    }

    public sealed class SignDocUnknownParameterException : SignDocException
    {
        public SignDocUnknownParameterException(string aMessage) : base(ErrorCode.UnknownParameter, aMessage)
        {
        }
    }

    public sealed class SignDocInvalidValueException : SignDocException
    {
        public SignDocInvalidValueException(string aMessage) : base(ErrorCode.InvalidValue, aMessage)
        {
        }
    }

    public sealed class SignDocNotAvailableException : SignDocException
    {
        public SignDocNotAvailableException(string aMessage) : base(ErrorCode.NotAvailable, aMessage)
        {
        }
    }

    public sealed class SignDocNoCaptureDeviceException : SignDocException
    {
        public SignDocNoCaptureDeviceException(string aMessage) : base(ErrorCode.NoCaptureDevice, aMessage)
        {
        }
    }

    public sealed class SignDocWrongStateException : SignDocException
    {
        public SignDocWrongStateException(string aMessage) : base(ErrorCode.WrongState, aMessage)
        {
        }
    }

    public sealed class SignDocTooSimilarException : SignDocException
    {
        public SignDocTooSimilarException(string aMessage) : base(ErrorCode.TooSimilar, aMessage)
        {
        }
    }

    /// <summary>
    /// Owns one native annotation; it can only be created from an existing pointer inside this
    /// assembly, since its constructor is internal.
    /// </summary>
    public sealed class SignDocAnnotation : IDisposable
    {
        /// <summary>
        /// The owned native object, or null once destroy has run; destroy tests only this value
        /// before deleting.
        /// </summary>
        unsafe SIGNDOC_Annotation* mAnnotation;

        unsafe void destroy()
        {
            // Copying the field to a local makes the null test and the delete use the same pointer
            // value.
            SIGNDOC_Annotation* anAnnotation = mAnnotation;
            if (anAnnotation != null)
            {
                Module1.SIGNDOC_Annotation_delete(anAnnotation);
                // Clearing the field makes later calls from Dispose or the finalizer skip the
                // delete, so one wrapper deletes its native object once rather than twice.
                mAnnotation = null;
            }
        }

        /// <summary>
        /// Hands out the raw pointer without giving up ownership: the wrapper still deletes it, so
        /// the caller must not delete it or use it after Dispose, when this returns null.
        /// </summary>
        [SpecialName]
        internal unsafe SIGNDOC_Annotation* op_Implicit()
        {
            return mAnnotation;
        }

        internal unsafe SignDocAnnotation(SIGNDOC_Annotation* aAnnotation)
        {
            // The field is set before the check, so when the check throws it already holds null;
            // the finalizer still runs for an instance whose constructor threw, and it then
            // deletes nothing.
            mAnnotation = aAnnotation;
            if (aAnnotation == null)
            {
                // Rejecting null here means every wrapper that finishes construction starts with a
                // live native object.
                throw Memory.makeUnexpectedErrorException("aAnnotation must not be NULL");
            }
            // Keeps this instance reachable until the end of the constructor, so the finalizer
            // cannot run while construction is still in progress.
            GC.KeepAlive(this);
        }

        ~SignDocAnnotation()
        {
            // Runs only if Dispose was never called, because Dispose suppresses finalization.
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call destroy, so the native object is released the same way whether
            // disposal is explicit or comes from the finalizer.
            if (disposing)
            {
                destroy();
            }
            else
            {
                destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The native annotation is already released, so the finalizer is not needed.
            GC.SuppressFinalize(this);
            // Keeps the instance reachable until finalization has been suppressed, so the
            // finalizer cannot start while Dispose is still running.
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Owns one native attachment; code in this assembly can create it empty or adopt an existing
    /// pointer.
    /// </summary>
    public sealed class SignDocAttachment : IDisposable
    {
        /// <summary>
        /// The owned native attachment, or null after destroy; the same ownership rules apply as
        /// for the annotation wrapper.
        /// </summary>
        unsafe SIGNDOC_Attachment* mAttachment;

        unsafe void destroy()
        {
            SIGNDOC_Attachment* anAttachment = mAttachment;
            if (anAttachment != null)
            {
                Module1.SIGNDOC_Attachment_delete(anAttachment);
                // Setting null here means a second Dispose or the later finalizer does nothing
                // instead of deleting the attachment again.
                mAttachment = null;
            }
        }

        /// <summary>
        /// A new, empty native attachment owned by this wrapper.
        /// </summary>
        internal unsafe SignDocAttachment() : this(Module1.SIGNDOC_Attachment_new())
        {
        }

        /// <summary>
        /// Returns the pointer that the wrapper still owns; callers must not delete it or keep it
        /// past Dispose, when this returns null.
        /// </summary>
        [SpecialName]
        internal unsafe SIGNDOC_Attachment* op_Implicit()
        {
            return mAttachment;
        }

        /// <summary>
        /// The parameterless constructor also goes through here, so a null result from
        /// SIGNDOC_Attachment_new ends in the exception below rather than in a wrapper with no
        /// native object.
        /// </summary>
        internal unsafe SignDocAttachment(SIGNDOC_Attachment* aAttachment)
        {
            // Stored before the check, as in SignDocAnnotation, so a constructor that throws
            // leaves null for the finalizer.
            mAttachment = aAttachment;
            if (aAttachment == null)
            {
                throw Memory.makeUnexpectedErrorException("aAttachment must not be NULL");
            }
            // Prevents the finalizer from running before the constructor has returned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only reached when Dispose was not called; the native attachment is then released from
        /// the finalizer thread.
        /// </summary>
        ~SignDocAttachment()
        {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call destroy, so explicit disposal and finalization free the
            // attachment identically.
            if (disposing)
            {
                destroy();
            }
            else
            {
                destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The attachment has already been freed by destroy, so finalization is suppressed; the
            // KeepAlive that follows keeps the instance reachable until this call is done.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
