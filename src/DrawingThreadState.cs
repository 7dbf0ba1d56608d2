/*
 * NOT_RUNNING shares 0 with UNKNOWN, so RUNNNING is 1 and ENDED is 4.
 */
namespace BELBERIA
{
    public enum DrawingThreadState
    {
        UNKNOWN = 0,
        NOT_RUNNING = UNKNOWN,
        RUNNNING,
        STOPED,
        ENDING,
        ENDED
    }
}
