/*
 * Declares an empty class with no members or behavior.
 */
namespace ProgramRemoval
{
    class Dataset
    {

    }

}
