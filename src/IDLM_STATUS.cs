/*
 * Status codes where OK is 0 and the rest count up from 1 to CORRUPTED_FILE at 10.
 */
namespace BELBERIA
{
    public enum IDLM_STATUS
    {
        OK = 0,
        SUCCESSFULLY_CREATED,
        SUCCESSFULLY_APPENDED,
        FILE_NOT_FOUND,
        FILE_OPEN_FAILURE,
        NO_CUSTOMMER_INFO,
        NO_INTEL_CHIPSET,
        FFS_PID_VALUE,
        FILE_READ_FAILURE,
        BAD_PID_HEADER,
        CORRUPTED_FILE
    };

}
