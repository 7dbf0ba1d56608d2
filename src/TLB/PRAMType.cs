/*
 * Lists PRAM types; UNKNOWN comes first, so it is 0 and the default.
 */
namespace TLB
{
    public enum PRAMType
    {
        UNKNOWN,
        M,
        V,
        PROM
    }
}
