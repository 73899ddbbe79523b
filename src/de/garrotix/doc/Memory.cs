/*
 * Converts between native library data and managed objects for the document API. Pointer-taking
 * helpers wrap a native pointer in the matching managed class, and most of them return null for a
 * null pointer instead of building a wrapper. String and byte helpers copy data across the
 * boundary: NUL-terminated UTF-8 text in both directions, raw native buffers into byte arrays, and
 * managed arrays into unmanaged ones. Paired Create and Set helpers let a caller allocate a typed
 * array of known length and then fill it slot by slot. makeDocumentException turns a numeric
 * result code plus a message into the matching exception, or into null for success.
 */
namespace de.garrotix.doc {
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Every member is static, so callers use the class without an instance.
    /// </summary>
    internal sealed class Memory {
        /// <summary>
        /// Returns a new array with all of aArray1 followed by at most aArray2Len leading bytes of
        /// aArray2, and a null array counts as empty. Example: a 3-byte aArray1 and a 5-byte
        /// aArray2 with aArray2Len 2 give 5 bytes, while aArray2Len 9 is clamped to 5 and gives 8
        /// bytes.
        /// </summary>
        internal static byte[] appendArray(byte[] aArray1, byte[] aArray2, int aArray2Len) {
            int count;
            int length1;
            int length2;
            byte[] result;
            if (object.ReferenceEquals(aArray1, null))
            {
                length1 = 0;
            }
            else
            {
                length1 = aArray1.Length;
            }
            if (object.ReferenceEquals(aArray2, null))
            {
                length2 = 0;
            }
            else
            {
                length2 = aArray2.Length;
            }
            // The clamp keeps Array.Copy from reading past the end of aArray2 when the requested
            // length exceeds it.
            if (aArray2Len >= length2)
            {
                count = length2;
            }
            else
            {
                count = aArray2Len;
            }
            // The size is the kept part of aArray2 plus all of aArray1, so both nulls with any
            // non-negative aArray2Len give an empty array.
            result = new byte[count + length1];
            // Skipping the copy when length is 0 also keeps a null aArray1 away from Array.Copy,
            // which throws on null.
            if (length1 > 0)
            {
                Array.Copy(aArray1, result, length1);
            }
            // The same guard keeps a null aArray2 away from Array.Copy; its bytes land right after
            // aArray1's at offset length1.
            if (count > 0)
            {
                Array.Copy(aArray2, 0, result, length1, count);
            }
            return result;
        }
        /// <summary>
        /// A null stream yields null rather than a SignDocOutputStream wrapping nothing.
        /// </summary>
        internal static SignDocOutputStream encapsulateStream(System.IO.Stream aStream) {
            if (object.ReferenceEquals(aStream, null))
            {
                return null;
            }
            return new SignDocOutputStream(aStream);
        }
        /// <summary>
        /// Only a positive capacity is passed on; zero or a negative value takes the parameterless
        /// MemoryStream, because the capacity constructor throws on negatives.
        /// </summary>
        internal static System.IO.Stream createMemoryStream(int aCapacity) {
            if (aCapacity > 0)
            {
                return new System.IO.MemoryStream(aCapacity);
            }
            return new System.IO.MemoryStream();
        }
        /// <summary>
        /// Pattern shared by most encapsulate helpers below: a null native pointer gives null, and
        /// otherwise the pointer goes to the wrapper's constructor.
        /// </summary>
        unsafe internal static SignDocColor encapsulateColor(SIGNDOC_Color* aColor) {
            if (aColor == null)
            {
                return null;
            }
            return new SignDocColor(aColor);
        }
        internal static Point createPoint(double aX, double aY) {
            return new Point(aX, aY);
        }
        /// <summary>
        /// Builds the origin point by passing explicit zeros, whereas createRect() relies on Rect's
        /// parameterless constructor.
        /// </summary>
        internal static Point createPoint() {
            return new Point(0, 0);
        }
        internal static Rect createRect(double aX1, double aY1, double aX2, double aY2) {
            return new Rect(aX1, aY1, aX2, aY2);
        }
        internal static Rect createRect() {
            return new Rect();
        }
        /// <summary>
        /// aClone is handed unchanged to the wrapper constructor. MarshalAs U1 marks the bool as a
        /// one-byte value at native call boundaries.
        /// </summary>
        unsafe internal static SignDocFindTextOccurrence encapsulateFindTextOccurrence(SIGNDOC_FindTextOccurrence* aOccurrence, [MarshalAs(UnmanagedType.U1)] bool aClone) {
            if (aOccurrence == null)
            {
                return null;
            }
            return new SignDocFindTextOccurrence(aOccurrence, aClone);
        }
        /// <summary>
        /// aAddRef is handed unchanged to the SignDocTextCluster constructor.
        /// </summary>
        unsafe internal static SignDocTextCluster encapsulateTextCluster(SIGNDOC_TextCluster* aCluster, [MarshalAs(UnmanagedType.U1)] bool aAddRef) {
            if (aCluster == null)
            {
                return null;
            }
            return new SignDocTextCluster(aCluster, aAddRef);
        }
        /// <summary>
        /// aClone is handed unchanged to the SignDocWeightedFrame constructor.
        /// </summary>
        unsafe internal static SignDocWeightedFrame encapsulateWeightedFrame(SIGNDOC_WeightedFrame* aFrame, [MarshalAs(UnmanagedType.U1)] bool aClone) {
            if (aFrame == null)
            {
                return null;
            }
            return new SignDocWeightedFrame(aFrame, aClone);
        }
        /// <summary>
        /// string.Copy returns a new string instance with the same characters; null stays null.
        /// </summary>
        internal static string copyString(string aStr) {
            if (object.ReferenceEquals(aStr, null))
            {
                return null;
            }
            return string.Copy(aStr);
        }
        /// <summary>
        /// Copies a native NUL-terminated UTF-8 string into a managed string; null gives null.
        /// </summary>
        unsafe internal static string makeFromCString(sbyte* aStr) {
            if (aStr == null)
            {
                return null;
            }
            // Scans forward to the first zero byte to get the byte length, leaving the terminator
            // out. Example: bytes 'h','i',0 give length 2.
            int length = 0;
            while (aStr[length] != 0)
            {
                ++length;
            }
            // The length counts bytes, not characters, so a two-byte UTF-8 sequence counts 2 here
            // but decodes to one char.
            return new string(aStr, 0, length, System.Text.Encoding.UTF8);
        }
        internal static SignDocAttachment createAttachment() {
            return new SignDocAttachment();
        }
        /// <summary>
        /// A null source yields null; otherwise the source goes to the constructor that takes
        /// another instance.
        /// </summary>
        internal static SignDocTextFieldAttributes createTextFieldAttributes(SignDocTextFieldAttributes aAttributes) {
            if (object.ReferenceEquals(aAttributes, null))
            {
                return null;
            }
            return new SignDocTextFieldAttributes(aAttributes);
        }
        internal static SignDocTextFieldAttributes createTextFieldAttributes() {
            return new SignDocTextFieldAttributes();
        }
        /// <summary>
        /// Maps each known ErrorCode to its own exception type, each carrying aMessage. A null
        /// return means the code signals success. Example: the value of ErrorCode.FieldNotFound
        /// produces a SignDocFieldNotFoundException.
        /// </summary>
        internal static Exception makeDocumentException(int aCode, string aMessage) {
            switch (aCode)
            {
                case (int)ErrorCode.OK:
                {
                    return null;
                }
                case (int)ErrorCode.InvalidArgument:
                {
                    return new SignDocInvalidArgumentException(aMessage);
                }
                case (int)ErrorCode.FieldNotFound:
                {
                    return new SignDocFieldNotFoundException(aMessage);
                }
                case (int)ErrorCode.InvalidProfile:
                {
                    return new SignDocInvalidProfileException(aMessage);
                }
                case (int)ErrorCode.InvalidImage:
                {
                    return new SignDocInvalidImageException(aMessage);
                }
                case (int)ErrorCode.TypeMismatch:
                {
                    return new SignDocTypeMismatchException(aMessage);
                }
                case (int)ErrorCode.FontNotFound:
                {
                    return new SignDocFontNotFoundException(aMessage);
                }
                case (int)ErrorCode.NotSupported:
                {
                    return new SignDocNotSupportedException(aMessage);
                }
                case (int)ErrorCode.IoError:
                {
                    return new SignDocIOErrorException(aMessage);
                }
                case (int)ErrorCode.NotVerified:
                {
                    return new SignDocNotVerifiedException(aMessage);
                }
                case (int)ErrorCode.PropertyNotFound:
                {
                    return new SignDocPropertyNotFoundException(aMessage);
                }
                case (int)ErrorCode.PageNotFound:
                {
                    return new SignDocPageNotFoundException(aMessage);
                }
                case (int)ErrorCode.WrongCollection:
                {
                    return new SignDocWrongCollectionException(aMessage);
                }
                case (int)ErrorCode.FieldExists:
                {
                    return new SignDocFieldExistsException(aMessage);
                }
                case (int)ErrorCode.LicenseError:
                {
                    return new SignDocLicenseErrorException(aMessage);
                }
                case (int)ErrorCode.UnexpectedError:
                {
                    return new SignDocUnexpectedErrorException(aMessage);
                }
                case (int)ErrorCode.Cancelled:
                {
                    return new SignDocCancelledException(aMessage);
                }
                case (int)ErrorCode.NoBiometricData:
                {
                    return new SignDocNoBiometricDataException(aMessage);
                }
                case (int)ErrorCode.FieldNotSigned:
                {
                    return new SignDocFieldNotSignedException(aMessage);
                }
                case (int)ErrorCode.InvalidSignature:
                {
                    return new SignDocInvalidSignatureException(aMessage);
                }
                case (int)ErrorCode.AnnotationNotFound:
                {
                    return new SignDocAnnotationNotFoundException(aMessage);
                }
                case (int)ErrorCode.AttachmentNotFound:
                {
                    return new SignDocAttachmentNotFoundException(aMessage);
                }
                case (int)ErrorCode.AttachmentExists:
                {
                    return new SignDocAttachmentExistsException(aMessage);
                }
                case (int)ErrorCode.NoCertificate:
                {
                    return new SignDocNoCertificateException(aMessage);
                }
                case (int)ErrorCode.AmbiguousCertificate:
                {
                    return new SignDocAmbiguousCertificateException(aMessage);
                }
                case (int)ErrorCode.NotAllowed:
                {
                    return new SignDocNotAllowedException(aMessage);
                }
                case (int)ErrorCode.InvalidStructure:
                {
                    return new SignDocInvalidStructureException(aMessage);
                }
                case (int)ErrorCode.UnknownParameter:
                {
                    return new SignDocUnknownParameterException(aMessage);
                }
                case (int)ErrorCode.InvalidValue:
                {
                    return new SignDocInvalidValueException(aMessage);
                }
                case (int)ErrorCode.NotAvailable:
                {
                    return new SignDocNotAvailableException(aMessage);
                }
                case (int)ErrorCode.NoCaptureDevice:
                {
                    return new SignDocNoCaptureDeviceException(aMessage);
                }
                case (int)ErrorCode.WrongState:
                {
                    return new SignDocWrongStateException(aMessage);
                }
                case (int)ErrorCode.TooSimilar:
                {
                    return new SignDocTooSimilarException(aMessage);
                }
            }
            // Any code not listed above, including ones added to ErrorCode later, falls back to
            // the same type as ErrorCode.UnexpectedError.
            return new SignDocUnexpectedErrorException(aMessage);
        }
        /// <summary>
        /// Gives the same exception type that makeDocumentException uses for UnexpectedError and
        /// for unknown codes.
        /// </summary>
        internal static Exception makeUnexpectedErrorException(string aMessage) {
            return new SignDocUnexpectedErrorException(aMessage);
        }
        internal static NotImplementedException makeNoImplementedException(string aMessage) {
            return new NotImplementedException(aMessage);
        }
        unsafe internal static SignDocDocument makeManagedDocument(SIGNDOC_Document* aDoc) {
            if (aDoc == null)
            {
                return null;
            }
            return new SignDocDocument(aDoc);
        }
        /// <summary>
        /// A null managed array yields null; otherwise the whole array goes to the UnmanagedArray
        /// constructor.
        /// </summary>
        internal static UnmanagedArray makeUnmanagedArray(byte[] aManagedData) {
            if (object.ReferenceEquals(aManagedData, null))
            {
                return null;
            }
            return new UnmanagedArray(aManagedData);
        }
        /// <summary>
        /// Same null rule as makeUnmanagedArray, for int data.
        /// </summary>
        internal static UnmanagedIntArray makeUnmanagedIntArray(int[] aManagedData) {
            if (object.ReferenceEquals(aManagedData, null))
            {
                return null;
            }
            return new UnmanagedIntArray(aManagedData);
        }
        /// <summary>
        /// A NUL is appended before encoding, so the bytes end in a zero byte; "ab" becomes 0x61
        /// 0x62 0x00. makeFromCString stops at the first zero byte, so a string with an embedded
        /// NUL comes back cut at that point.
        /// </summary>
        internal static UnmanagedArray stringToUTF8NullTerminated(string aStr) {
            if (object.ReferenceEquals(aStr, null))
            {
                return null;
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(aStr + "\0");
            if (object.ReferenceEquals(bytes, null))
            {
                return null;
            }
            return new UnmanagedArray(bytes);
        }
        unsafe internal static SignDocVerificationResult encapsulateVerificationResult(SIGNDOC_VerificationResult* aResult) {
            if (aResult == null)
            {
                return null;
            }
            return new SignDocVerificationResult(aResult);
        }
        /// <summary>
        /// There is no null check here: a null pointer still reaches the SignDocCertificate
        /// constructor, and aClone is passed through.
        /// </summary>
        unsafe internal static SignDocCertificate encapsulateCertificate(SIGNDOC_Certificate* aCertificate, [MarshalAs(UnmanagedType.U1)] bool aClone) {
            return new SignDocCertificate(aCertificate, aClone);
        }
        /// <summary>
        /// As with certificates, a null pointer is not filtered out before construction.
        /// </summary>
        unsafe internal static SignDocField encapsulateField(SIGNDOC_Field* aField, [MarshalAs(UnmanagedType.U1)] bool aClone) {
            return new SignDocField(aField, aClone);
        }
        unsafe internal static TimeStamper encapsulateTimeStamper(SIGNDOC_TimeStamper* aStamper) {
            if (aStamper == null)
            {
                return null;
            }
            return new TimeStamper(aStamper);
        }
        unsafe internal static SignDocAnnotation encapsulateAnnotation(SIGNDOC_Annotation* aAnnotation) {
            if (aAnnotation == null)
            {
                return null;
            }
            return new SignDocAnnotation(aAnnotation);
        }
        unsafe internal static SignDocMatchResult encapsulateMatchResult(SIGNDOC_MatchResult* aResult) {
            if (aResult == null)
            {
                return null;
            }
            return new SignDocMatchResult(aResult);
        }
        /// <summary>
        /// A null pointer gives null, which differs from a non-null pointer with aCount 0; that
        /// case gives an empty array.
        /// </summary>
        unsafe internal static byte[] convertToByteArray(byte* aData, uint aCount) {
            if (aData == null)
            {
                return null;
            }
            byte[] result = new byte[aCount];
            // Marshal.Copy moves exactly aCount bytes from native memory into the new managed
            // array.
            if (aCount > 0)
            {
                IntPtr pSrc = new IntPtr(aData);
                System.Runtime.InteropServices.Marshal.Copy(pSrc, result, 0, (int)aCount);
            }
            return result;
        }
        /// <summary>
        /// No null check: the pointer goes straight to the constructor.
        /// </summary>
        unsafe internal static SignDocSignatureParameters encapsulateSignatureParameters(SIGNDOC_SignatureParameters* aParams) {
            return new SignDocSignatureParameters(aParams);
        }
        /// <summary>
        /// No null check: the pointer goes straight to the constructor.
        /// </summary>
        unsafe internal static SignDocVerificationParameters encapsulateVerificationParameters(SIGNDOC_VerificationParameters* aParams) {
            return new SignDocVerificationParameters(aParams);
        }
        /// <summary>
        /// Returns the LibrarySource subclass typed as Source, and null for a null pointer.
        /// </summary>
        unsafe internal static Source encapsulateSource(SIGNDOC_Source* aSource) {
            if (aSource == null)
            {
                return null;
            }
            return new LibrarySource(aSource);
        }
        /// <summary>
        /// The Create helpers allocate arrays of length aLen with default elements (0 or null); a
        /// negative aLen throws OverflowException. Callers then fill them with the matching Set
        /// helpers.
        /// </summary>
        internal static int[] CreateIntArray(int aLen) {
            return new int[aLen];
        }
        internal static byte[] CreateByteArray(int aLen) {
            return new byte[aLen];
        }
        internal static string[] CreateStringArray(int aLen) {
            return new string[aLen];
        }
        internal static SignDocField[] CreateFieldArray(int aLen) {
            return new SignDocField[aLen];
        }
        internal static SignDocCertificate[] CreateCertificateArray(int aLen) {
            return new SignDocCertificate[aLen];
        }
        internal static SignDocProperty[] CreatePropertyArray(int aLen) {
            return new SignDocProperty[aLen];
        }
        internal static SignDocFindTextOccurrence[] CreateFindTextOccurrenceArray(int aLen) {
            return new SignDocFindTextOccurrence[aLen];
        }
        internal static Rect[] CreateRectArray(int aLen) {
            return new Rect[aLen];
        }
        internal static SignDocWeightedFrame[] CreateWeightedFrameArray(int aLen) {
            return new SignDocWeightedFrame[aLen];
        }
        /// <summary>
        /// The Set helpers store one element; an index outside the array throws
        /// IndexOutOfRangeException, and a null array throws NullReferenceException.
        /// </summary>
        internal static void SetIntArrayItem(int[] aArray, int aIndex, int aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetStringArrayItem(string[] aArray, int aIndex, string aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetFieldArrayItem(SignDocField[] aArray, int aIndex, SignDocField aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetCertificateArrayItem(SignDocCertificate[] aArray, int aIndex, SignDocCertificate aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetPropertyArrayItem(SignDocProperty[] aArray, int aIndex, SignDocProperty aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetFindTextOccurrenceArrayItem(SignDocFindTextOccurrence[] aArray, int aIndex, SignDocFindTextOccurrence aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetRectArrayItem(Rect[] aArray, int aIndex, Rect aValue) {
            aArray[aIndex] = aValue;
        }
        internal static void SetWeightedFrameArrayItem(SignDocWeightedFrame[] aArray, int aIndex, SignDocWeightedFrame aValue) {
            aArray[aIndex] = aValue;
        }
        /// <summary>
        /// A null pointer gives null; otherwise the pointer is wrapped in a SignDocChange.
        /// </summary>
        unsafe internal static SignDocChange encapsulateChange(SIGNDOC_Change* aChange) {
            if (aChange == null)
            {
                return null;
            }
            return new SignDocChange(aChange);
        }
        /// <summary>
        /// A null pointer gives null; otherwise the pointer is wrapped in a SignDocSignature.
        /// </summary>
        unsafe internal static SignDocSignature encapsulateSignature(SIGNDOC_Signature* aSignature) {
            if (aSignature == null)
            {
                return null;
            }
            return new SignDocSignature(aSignature);
        }
    }
}
