/*
 * Kinds of document change, 0 to 16; the field, annotation, attachment and page kinds each fill a
 * consecutive run of values.
 */
namespace de.garrotix.doc {
  public enum ChangeType {
    Other = 0,
    FieldAdded = 1,
    FieldRemoved = 2,
    FieldModified = 3,
    FieldFilledIn = 4,
    AnnotationAdded = 5,
    AnnotationRemoved = 6,
    AnnotationModified = 7,
    AttachmentAdded = 8,
    AttachmentRemoved = 9,
    AttachmentModified = 10,
    PageAdded = 11,
    PageRemoved = 12,
    PageModified = 13,
    SignatureAdded = 14,
    DTSAdded = 15,
    DSSModified = 16,
  }
}
