/*
 * Undefined is 0xFF, outside the True value of 1 and the False value of 0.
 */
namespace BELBERIA.Reports
{
    enum BranchCondition
    {
        True = 1,
        False = 0,
        Undefined = 0xFF
    }
}
