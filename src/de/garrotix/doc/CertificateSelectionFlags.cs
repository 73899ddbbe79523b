/*
 * Certificate selection bits; values 4 and 8 are unused, and Software | Hardware is 3.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CertificateSelectionFlags : uint {
    Zero = 0u,
    Software = 1u,
    Hardware = 2u,
    UseCertificateSeedValues = 16u,
    AskIfAmbiguous = 32u,
    NeverAsk = 64u,
    CreateSelfSigned = 128u,
  }
}
