/*
 * Numbers the kinds of signature capture hardware and platforms in blocks starting at 0, 501 and
 * 1000, plus a user range.
 */
namespace de.garrotix.doc {
  public enum CaptureDevice {
    Unknown = 0,
    Intuos = 1,
    MobiNetix = 2,
    Graphire = 3,
    BSHesy = 4,
    PL400 = 5,
    EPOS = 6,
    ESig = 7,
    EInk = 8,
    PenPartner = 9,
    TabletPC = 10,
    StepOver = 11,
    EID = 12,
    MTLCD = 13,
    MTLPD = 14,
    EPAD2 = 15,
    BlueM = 16,
    BlueMLCD = 17,
    TzSE = 18,
    EPadLS = 19,
    EInk2 = 20,
    EID2 = 21,
    SignPad = 22,
    Bamboo = 23,
    VerifoneMX = 24,
    IngenicoSC350 = 25,
    DTU = 26,
    IPad = 501,
    IPhone = 502,
    IPod = 503,
    OlivettiZPadB8001 = 510,
    SamsungGTN7000 = 511,
    HTCP510e = 512,
    AndroidTouch = 513,
    HTML5Capture = 514,
    OlivettiGraphosA10 = 515,
    ENSign10 = 1000,
    VPSign = 1001,
    /// <summary>
    /// UserFirst and UserLast are inclusive bounds of a 1000-value range, 10000 through 10999.
    /// </summary>
    UserFirst = 10000,
    UserLast = 10999,
  }
}
