/*
 * Lists the database and file source kinds a connection can use, each with a fixed explicit
 * number.
 */
namespace GalleTor.Domain.Enums
{
    public enum DriverConexaoEnum
    {
        SQLServer = 0,
        Firebird = 1,
        PostgreSql = 2,
        MySQL = 3,
        Oracle = 4,
        Excel = 5,
        Paradox = 6,
        Access = 7,
    }
}
