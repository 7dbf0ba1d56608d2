/*
 * Byte codes for frame kinds, sparsely numbered: 0x00 to 0x06, 0x0E to 0x13, then 0x20, 0x22 and
 * 0x30, with UNKN_TYPE at 0xFF.
 */
namespace BELBERIA
{
    enum Fr_type : byte
    {
        CONT_TYPE = 0x00,
        MDDD_INIT_TYPE = 0x01,
        FWSTS_TYPE = 0x02
    ,
        USIG_TYPE = 0x03,
        SIGN_TYPE = 0x04,
        CTRL_TYPE = 0x05,
        DIAG_TYPE = 0x06,

        VALIDATION_DIAG_TYPE = 0x0E,
        MDES_TYPE = 0x0F,
        FWSTS_EX_TYPE = 0x10,
        LOG_EX_TYPE = 0x11,
        LOG_PAR_TYPE = 0x12,
        FWSTS_EX_TS_TYPE = 0x13,
        MDDD_MSG_TYPE = 0x20,
        LOG_TYPE = 0x22,
        AGENT_TYPE = 0x30,
        UNKN_TYPE = 0xFF,
    }
}
