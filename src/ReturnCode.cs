namespace BELBERIA
{
    /// <summary>
    /// Return values of the MeDiag.SMBusCommand_* helpers: 0 on success, -1 on a failed or
    /// unanswered command, -2 when the firmware reports the SMT device inventory disabled.
    /// </summary>
    public enum ReturnCode
    {
        Success = 0,
        Failure = -1,
        NoSMTDevicesFoundInDiag = -2
    }
}
