/*
 * Names the program's screens; Software is zero, and Unspecified comes last.
 */
namespace CatManager
{
    enum CatScreen
    {
        Software = 0,
        DataLog,
        Configuration,
        Validation,
        Account,
        Unspecified
    }

}
