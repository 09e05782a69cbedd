/*
 * Holds one database connection's server, base, user, password, port and driver, set through the
 * constructor or property by property.
 */
using GalleTor.Domain.Enums;

namespace GalleTor.Domain.Models
{
    public class DadosConexao 
    {
        public string Servidor { get; set; }
        public string Base { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public int Porta { get; set; }
        public DriverConexaoEnum Driver { get; set; }

        /// <summary>
        /// Porta is left at 0 here, and the driver falls back to DriverConexaoEnum.SQLServer when
        /// the caller omits it.
        /// </summary>
        public DadosConexao(string servidor, string @base, string usuario, string senha, DriverConexaoEnum driver = DriverConexaoEnum.SQLServer)
        {
            Servidor = servidor;
            Base = @base;
            Usuario = usuario;
            Senha = senha;
            Driver = driver;
        }

        public DadosConexao(){}
    }
}
