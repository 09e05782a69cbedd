/*
 * Runs SQL against a DbConnection that the caller has already opened and passes in. The repository
 * never opens, closes or disposes that connection. Each method runs its command synchronously and
 * hands back an already-completed Task. BuscarModulo executes whatever query text it is given. The
 * unit and company lookups prepend two fixed entries, "0" and "-1", then add database rows with
 * codes left-padded to four characters. IsBaseService asks the server's file catalogue whether a
 * named database exists under one of two logical data-file names.
 */
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace GalleTor.Infra.Repositories
{
    public class Repository : IRepository
    {
        /// <summary>
        /// This one connection is shared by every method, so each command runs on it in turn.
        /// </summary>
        private readonly DbConnection _conexao;

        /// <summary>
        /// Rejects a null connection, and any connection whose State is not exactly Open, such as
        /// Closed, Connecting or Broken. A caller must therefore open the connection before
        /// building the repository.
        /// </summary>
        public Repository(DbConnection conexao)
        {
            _conexao = conexao ?? throw new ArgumentNullException(nameof(conexao));

            if (conexao.State != ConnectionState.Open)
            {
                throw new Exception("A conexão não foi iniciada para utilização no respositório");
            }
        }

        /// <summary>
        /// Loads every row of the query result into a DataTable. The work is done before the method
        /// returns, so the returned Task is already complete.
        /// </summary>
        public Task<DataTable> BuscarModulo(string query)
        {
            using (DbCommand command = _conexao?.CreateCommand())
            {
                // CommandTimeout is in seconds, so long-running queries get ten minutes. Commands
                // in the other methods keep the provider's default timeout.
                command.CommandTimeout = 600;
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;
                    dt.Load(command.ExecuteReader());
                    return Task.FromResult(dt);
                }
            }
        }

        public Task<IEnumerable<Unidade>> BuscarUnidadesService()
        {
            string query = @"Select CodUnidade, Unidade Descricao From Unidades";
            using (DbCommand command = _conexao?.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;
                    dt.Load(command.ExecuteReader());
                    List<Unidade> unidades = new List<Unidade>();

                    // These two entries always come first, ahead of any database rows. "0" stands
                    // for the "Selecione" prompt and "-1" for all units.
                    unidades.Add(new Unidade("0", "Selecione"));
                    unidades.Add(new Unidade("-1", "Todas Unidades"));

                    foreach (DataRow dataRow in dt.Rows)
                    {
                        // PadLeft turns CodUnidade 3 into "0003". Longer codes are left unchanged,
                        // because PadLeft never truncates.
                        string cod = dataRow["CodUnidade"].ToString().PadLeft(4, '0');
                        string nome = dataRow["Descricao"].ToString();
                        unidades.Add(new Unidade(cod, nome));
                    }
                    return Task.FromResult(unidades.AsEnumerable());
                }
            }
        }

        public Task<IEnumerable<Empresa>> BuscarEmpresasService(string codUnidade = "")
        {
            // A null or empty codUnidade adds no WHERE clause, so every company is listed. The
            // same test below decides whether @codUnidade is bound, which keeps the clause and the
            // parameter in step.
            string query = "Select CodEmpresa, RazãoSocial From Empresas " +
                (!string.IsNullOrEmpty(codUnidade) ? "Where Unidade = @codUnidade" : "");

            List<Empresa> empresas = new List<Empresa>();

            using (DbCommand command = _conexao?.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;
                    if (!string.IsNullOrEmpty(codUnidade))
                    {
                        DbParameter parametro = command.CreateParameter();
                        parametro.ParameterName = "@codUnidade";
                        parametro.Value = codUnidade;
                        command.Parameters.Add(parametro);
                    }
                    dt.Load(command.ExecuteReader());

                    empresas.Add(new Empresa("0", "Selecione"));
                    empresas.Add(new Empresa("-1", "Todas Empresas"));

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Company codes get the same four-character zero padding as unit codes,
                        // after the same two leading entries.
                        string cod = dr["CodEmpresa"].ToString().PadLeft(4, '0');
                        string titulo = dr["RazãoSocial"].ToString();
                        empresas.Add(new Empresa(cod, titulo));
                    }
                    return Task.FromResult(empresas.AsEnumerable());
                }
            }
        }


        public Task<bool> IsBaseService(string @base)
        {
            // file_id 1 is each database's primary data file. The count is therefore above zero
            // only when @base names a database whose primary file has one of the two listed
            // logical names.
            string query = @"
                SELECT Count(1) 
                FROM 
                    sys.master_files 
                Where 
                    File_id = 1 
                    And Name In ('Aries_Data', 'Service') 
                    And DB_NAME(database_id) = @base
            ";

            bool result = false;

            using (DbCommand command = _conexao?.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;
                    DbParameter parametro = command.CreateParameter();
                    parametro.ParameterName = "@base";
                    // A null name is sent as DBNull. DB_NAME(...) = NULL never matches, so the
                    // count is 0 and the result is false.
                    parametro.Value = (object)@base ?? DBNull.Value;
                    command.Parameters.Add(parametro);
                    dt.Load(command.ExecuteReader());

                    // Checks that a row exists before Rows[0] is indexed.
                    if (dt.Rows.Count == 0)
                    {
                        return Task.FromResult(false);

                    }

                    // The count is read back as text and parsed. Any count of one or more means
                    // the database matched.
                    result = int.Parse(dt.Rows[0][0].ToString()) > 0;
                    return Task.FromResult(result);
                }
            }
        }
    }
}
