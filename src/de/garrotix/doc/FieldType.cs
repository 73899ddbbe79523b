/*
 * Field kinds 0 to 8; FieldTypeFlags holds one bit per kind.
 */
namespace de.garrotix.doc {
  public enum FieldType {
    Unknown = 0,
    Pushbutton = 1,
    CheckBox = 2,
    RadioButton = 3,
    Text = 4,
    ListBox = 5,
    SignatureDigSig = 6,
    SignatureSignDoc = 7,
    ComboBox = 8,
  }
}
