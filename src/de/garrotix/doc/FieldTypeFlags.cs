/*
 * Each bit is 1 << FieldType value, e.g. Text (4) gives 16.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum FieldTypeFlags : uint {
    Zero = 0u,
    Pushbutton = 2u,
    CheckBox = 4u,
    RadioButton = 8u,
    Text = 16u,
    ListBox = 32u,
    SignatureDigSig = 64u,
    SignatureSignDoc = 128u,
    ComboBox = 256u,
  }
}
