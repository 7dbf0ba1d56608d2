namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// Starts at 1, so RESTART_AND_RESTORE is 2 and 0 is no option.
    /// </summary>
    public enum ForceMeOption
    {
        RESTART = 0x01,
        RESTART_AND_RESTORE
    }
}
