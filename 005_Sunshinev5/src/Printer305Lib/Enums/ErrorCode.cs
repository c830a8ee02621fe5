namespace Printer305Lib.Enums
{
    /// <summary>
    /// Result codes returned by the EK functions. The values are the codes the DLL returns, and
    /// PrinterManager shows the same numbers to the operator.
    /// </summary>
    public enum ErrorCode
    {
        Error_NoError = 0,
        Error_DeviceNotFound = 100,
        Error_Busy = 101,
        Error_Printing_Busy = 102,
        Error_PortBusy = 104,
        Error_PrinterBusy = 106,
        Error_FuncParamError = 1000,
        Error_SheetEnd = 1001,
        Error_PaperEnd = 1002,
        Error_PaperJam = 1003,
        Error_SheetJam = 1004,
        Error_PaperSheetIllegal = 1006,
        Error_PaperSizeIllegal = 1008,
        Error_HeatError = 1011,
        Error_DoorOpen = 1013,
        Error_UnusableSheet = 1014,
        Error_SheetCassetIllegal = 1015,
        Error_PaperRemain = 1016,
        Error_SheetRemain = 1017,
        Error_NotSupported = 1018,
        Error_MechaError = 1103,
        Error_PrintingTurnOff = 1106,
        Error_PrinterError = 1109,
        Error_NoScrapBox = 1111,
        Error_PrintingDoorOpen = 1112,
        Error_SheetError = 1113,
        Error_SheetCountError = 1114
    }
}
