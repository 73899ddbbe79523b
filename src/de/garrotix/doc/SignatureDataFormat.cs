/*
 * Packs a signature data format into masked bit fields for the single format, wrapper, bdb, data
 * and flags.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum SignatureDataFormat : uint {
    Zero = 0u,
    iso_mask_single = 255u,
    iso_mask_wrapper = 3840u,
    iso_mask_bdb = 61440u,
    iso_mask_data = 983040u,
    iso_mask_flags = 4293918720u,
    garrotix = 4u,
    /// <summary>
    /// Zero-valued members equal Zero, so HasFlag on them is always true; compare masked fields
    /// instead, e.g. (format &amp; iso_mask_wrapper) == iso_19785_3_format2 (512).
    /// </summary>
    iso_19785_3_none = 0u,
    iso_19785_3_format2 = 512u,
    iso_19785_3_format3 = 768u,
    iso_19785_3_format6 = 1536u,
    iso_19794_7_2007tc1 = 4096u,
    iso_19794_7_2014 = 8192u,
    iso_19794_7_2021 = 12288u,
    iso_19794_7_full = 0u,
    iso_flag_meters = 1048576u,
    iso_flag_no_fix = 2097152u,
    iso_flag_compat1 = 4194304u,
    iso_flag_no_ext_data = 8388608u,
  }
}
