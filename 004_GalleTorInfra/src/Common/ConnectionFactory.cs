/*
 * Builds connection strings and unopened ADO.NET connections for each supported database driver,
 * and can test credentials by opening one. CriarStringConexao turns the driver choice plus server,
 * database, user and password into a string through that provider's builder. CriarConexao passes
 * the string to the matching DbConnection class, and TentativaConexao chains both before calling
 * Open. The same DriverConexaoEnum value picks both the string format and the connection class, so
 * the two switches must stay in step. No state is kept between calls.
 */
using FirebirdSql.Data.FirebirdClient;
using GalleTor.Domain.Enums;
using MySql.Data.MySqlClient;
using Npgsql;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace GalleTor.Infra.Common
{
    public class ConnectionFactory
    {
        /// <summary>
        /// Open is synchronous, and a failed connection surfaces as an exception from Open rather
        /// than as a false result. The test connection is disposed before returning.
        /// </summary>
        public async Task<bool> TentativaConexao(DriverConexaoEnum tipoConexao, string servidor, string @base, string usuario, string senha)
        {
            // CriarConexao returns an already completed task, so this await does not yield. The
            // using declaration disposes the connection when the method exits, whether Open
            // succeeds or throws.
            using var conexao = await CriarConexao(tipoConexao, servidor, @base, usuario, senha);
            conexao.Open();

            return conexao.State == ConnectionState.Open;
        }

        /// <summary>
        /// Returns a new, unopened connection inside a completed task, and the caller owns it and
        /// must open and dispose it. Access, Excel, Paradox and any unlisted driver all get an
        /// OleDbConnection, and these differ only in the provider settings CriarStringConexao put
        /// into the string.
        /// </summary>
        public Task<DbConnection> CriarConexao(DriverConexaoEnum tipoConexao, string servidor, string @base, string usuario, string senha)
        {
            DbConnection dbConnection = null;

            string stringConexao = CriarStringConexao(tipoConexao, servidor, @base, usuario, senha);

            switch (tipoConexao)
            {
                case DriverConexaoEnum.SQLServer:
                    dbConnection = new SqlConnection(stringConexao);
                    break;

                case DriverConexaoEnum.Firebird:
                    dbConnection = new FbConnection(stringConexao);
                    break;

                case DriverConexaoEnum.PostgreSql:
                    dbConnection = new NpgsqlConnection(stringConexao);
                    break;

                case DriverConexaoEnum.MySQL:
                    dbConnection = new MySqlConnection(stringConexao);
                    break;

                case DriverConexaoEnum.Oracle:
                    dbConnection = new OracleConnection(stringConexao);
                    break;

                case DriverConexaoEnum.Access:
                case DriverConexaoEnum.Excel:
                case DriverConexaoEnum.Paradox:
                    dbConnection = new OleDbConnection(stringConexao);
                    break;

                default:
                    dbConnection = new OleDbConnection(stringConexao);
                    break;
            }

            return Task.FromResult(dbConnection);
        }

        /// <summary>
        /// Each case fills the typed builder for its provider and serializes it with ToString,
        /// which quotes values as the builder needs. The empty defaults for usuario and senha go
        /// straight into the builders, and the Excel and Paradox cases do not use them at all.
        /// </summary>
        public string CriarStringConexao(DriverConexaoEnum tipoConexao, string servidor, string @base, string usuario = "", string senha = "")
        {
            string strConexao = string.Empty;

            switch (tipoConexao)
            {
                case DriverConexaoEnum.SQLServer:
                    var stringConnection = new SqlConnectionStringBuilder
                    {
                        DataSource = servidor,
                        InitialCatalog = @base,
                        UserID = usuario,
                        Password = senha,
                        PersistSecurityInfo = true
                    };

                    strConexao = stringConnection.ToString();
                    break;

                case DriverConexaoEnum.Firebird:
                    // FbServerType.Default targets a Firebird server process reached through
                    // DataSource, as opposed to an embedded engine. @base is the database path or
                    // alias on that server.
                    var firebirdConnection = new FbConnectionStringBuilder
                    {
                        DataSource = servidor,
                        Database = @base,
                        UserID = usuario,
                        Password = senha,
                        ServerType = FbServerType.Default,
                    };

                    strConexao = firebirdConnection.ToString();
                    break;

                case DriverConexaoEnum.PostgreSql:
                    var postgreSqlConnection = new NpgsqlConnectionStringBuilder
                    {
                        Host = servidor,
                        Database = @base,
                        Username = usuario,
                        Password = senha,
                        PersistSecurityInfo = true,
                    };

                    strConexao = postgreSqlConnection.ToString();
                    break;

                case DriverConexaoEnum.MySQL:
                    // SslMode Preferred uses TLS when the server offers it and falls back to an
                    // unencrypted link when it does not.
                    var mySqlConnection = new MySqlConnectionStringBuilder
                    {
                        Server = servidor,
                        Database = @base,
                        UserID = usuario,
                        Password = senha,
                        PersistSecurityInfo = true,
                        SslMode = MySqlSslMode.Preferred
                    };

                    strConexao = mySqlConnection.ToString();
                    break;

                case DriverConexaoEnum.Oracle:
                    // Oracle gets no separate database field here. Server and base are joined into
                    // one DataSource in host/service form, so servidor "dbhost" and base "ORCL"
                    // give DataSource "dbhost/ORCL".
                    var oracleConnection = new OracleConnectionStringBuilder
                    {
                        DataSource = $"{servidor}/{@base}",
                        UserID = usuario,
                        Password = senha,
                        PersistSecurityInfo = true,
                    };

                    strConexao = oracleConnection.ToString();
                    break;

                // ACE 12.0 with the Excel 12.0 properties. The workbook @base, in the folder
                // servidor, is the DataSource.
                case DriverConexaoEnum.Excel:
                    // Path.Combine appends the workbook name to the folder, so servidor "C:\Dados"
                    // and base "vendas.xlsx" give "C:\Dados\vendas.xlsx". If base is already a
                    // rooted path, Path.Combine returns it unchanged and servidor is dropped.
                    var excelConnection = new OleDbConnectionStringBuilder
                    {
                        Provider = "Microsoft.ACE.OLEDB.12.0",
                        ["Extended Properties"] = "Excel 12.0",
                        DataSource = System.IO.Path.Combine(servidor, @base) //Certificar que este campo está com a formatação correta (Nome.extensão)
                    };

                    strConexao = excelConnection.ToString();
                    break;

                case DriverConexaoEnum.Paradox:
                    // DataSource is only the folder held in servidor, and base, usuario and senha
                    // are not used.
                    var paradoxConnection = new OleDbConnectionStringBuilder
                    {
                        Provider = "Microsoft.Jet.OLEDB.4.0",
                        ["Extended Properties"] = "Paradox 5.x",
                        DataSource = servidor
                    };

                    strConexao = paradoxConnection.ToString();
                    break;

                // For Access only senha is used, as the Jet database password. usuario and @base
                // are ignored.
                case DriverConexaoEnum.Access:
                    var accessConnection = new OleDbConnectionStringBuilder
                    {
                        Provider = "Microsoft.Jet.OLEDB.4.0",
                        DataSource = servidor,
                        ["Jet OLEDB: Database Password"] = senha
                    };

                    strConexao = accessConnection.ToString();
                    break;

                default:
                    // Any other driver value gets an OleDb string with no Provider keyword, with
                    // servidor as Data Source and base as File Name.
                    var naoFormatadoConnection = new OleDbConnectionStringBuilder
                    {
                        DataSource = servidor,
                        FileName = @base,
                        PersistSecurityInfo = true
                    };

                    strConexao = naoFormatadoConnection.ToString();
                    break;
            }

            return strConexao;
        }
    }
}
