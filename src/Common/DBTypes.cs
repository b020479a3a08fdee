/*
 * Names the two database kinds the program tells apart: MS Access and SQLite.
 */
namespace Common.Enums
{
    public enum DBTypes
    {
        MSAccess,
        SQLite
    }
}
