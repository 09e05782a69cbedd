using GalleTor.Domain.Enums.GetrakEnums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GalleTor.Domain.Models.GetrakModels
{
    /// <summary>
    /// Getrak customer. Email, Email2 and Celular are virtual so SubCliente can rebind them to
    /// different JSON keys; Ativo is a string flag, not a bool.
    /// </summary>
    public class Cliente
    {
        /// <summary>
        /// Informa se cliente está "A(ativo)" ou "I(inativo)".
        /// </summary>
        [JsonProperty("ativo")]
        public string Ativo { get; set; }

        /// <summary>
        /// CNPJ do cliente.
        /// </summary>
        [JsonProperty("cnpj")]
        public string CNPJ { get; set; }

        /// <summary>
        /// Descrição do cliente (Razão Social).
        /// </summary>
        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        /// <summary>
        /// E-mail principal do cliente.
        /// </summary>
        [JsonProperty("email")]
        public virtual string Email { get; set; }

        /// <summary>
        /// E-mail opcional do cliente.
        /// </summary>
        [JsonProperty("email2")]
        public virtual string Email2 { get; set; }

        /// <summary>
        /// Endereço do cliente.
        /// </summary>
        [JsonProperty("endereco")]
        public Endereco Endereco { get; set; }

        /// <summary>
        /// Número do cliente.
        /// </summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// Nome fantasia do cliente.
        /// </summary>
        [JsonProperty("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Identificador(ID) do Sistema do cliente.
        /// </summary>
        [JsonProperty("sistema")]
        public string Sistema { get; set; }

        /// <summary>
        /// Telefone do cliente.
        /// </summary>
        [JsonProperty("tel")]
        public string Telefone { get; set; }

        /// <summary>
        /// Telefone do cliente (Primeiro telefone)
        /// </summary>
        [JsonProperty("cel")]
        public virtual string Celular { get; set; }

        /// <summary>
        /// Telefone do cliente (Segundo telefone)
        /// </summary>
        [JsonProperty("cel2")]
        public string Celular2 { get; set; }
    }

    /// <summary>
    /// Container for everything read from Getrak; it has no JSON mappings and no constructor, so
    /// every list starts null until filled.
    /// </summary>
    public class Modulos
    {
        /// <summary>
        /// Lista de equipamentos.
        /// </summary>
        public List<Equipamento> Rastreadores { get; set; }

        /// <summary>
        /// Lista de clientes.
        /// </summary>
        public List<Cliente> Clientes { get; set; }

        /// <summary>
        /// Lista de Subclientes.
        /// </summary>
        public List<SubCliente> SubClientes { get; set; }

        /// <summary>
        /// Lista de Veiculos cadastrados ativos.
        /// </summary>
        public List<Veiculo> Veiculos { get; set; }

        /// <summary>
        /// Lista de Veiculos Desativados.
        /// </summary>
        public List<Veiculo> VeiculosDesativados { get; set; }

        /// <summary>
        /// Veiculos que estão cadastrado como pertencentes a um Cliente.
        /// </summary>
        public List<VeiculosCliente> VeiculosClientes { get; set; }

        /// <summary>
        /// Veiculos que estão cadastrado como pertencentes a um Sub-Cliente.
        /// </summary>
        public List<VeiculosSubCliente> VeiculosSubClientes { get; set; }
    }

    /// <summary>
    /// A subcustomer has the same shape as Cliente, but its source uses "email_c1", "email_c2" and
    /// "cel1", so those properties are overridden to take the subclass's JsonProperty names.
    /// </summary>
    public class SubCliente : Cliente
    {
        /// <summary>
        /// Identificador(ID) do cliente ao qual o subcliente pertence.
        /// </summary>
        [JsonProperty("cliente")]
        public string Cliente { get; set; }

        /// <summary>
        /// E-mail principal do cliente.
        /// </summary>
        [JsonProperty("email_c1")]
        public override string Email { get; set; }

        /// <summary>
        /// E-mail opcional do cliente.
        /// </summary>
        [JsonProperty("email_c2")]
        public override string Email2 { get; set; }

        /// <summary>
        /// Telefone do cliente (Primeiro telefone)
        /// </summary>
        [JsonProperty("cel1")]
        public override string Celular { get; set; }
    }

    /// <summary>
    /// Getrak vehicle. Apart from TipoVeiculo, every field is a string, including years and S/N
    /// flags, so validation is left to the code that reads it.
    /// </summary>
    public class Veiculo
    {
        /// <summary>
        /// Ano de fabricação do veículo cadastrado.
        /// </summary>
        [JsonProperty("ano")]
        public string Ano { get; set; }

        /// <summary>
        /// Ano do modelo veículo cadastrado.
        /// </summary>
        [JsonProperty("anomodelo")]
        public string AnoModelo { get; set; }

        /// <summary>
        /// Apelido do veículo.
        /// </summary>
        [JsonProperty("apelido")]
        public string Apelido { get; set; }

        /// <summary>
        /// Informa se veículo está "A(ativo)" ou "I(inativo)".
        /// </summary>
        [JsonProperty("ativo")]
        public string Ativo { get; set; }

        /// <summary>
        /// Informa cá caso Hodrômetro esteja ativo ("N" para não ativo | "S" para ativo).
        /// </summary>
        [JsonProperty("calculoHodrometro")]
        public string Hodrometro { get; set; }

        /// <summary>
        /// Informa cá caso Horímetro esteja ativo ("N" para não ativo | "S" para ativo).
        /// </summary>
        [JsonProperty("calculoHorimetro")]
        public string Horimetro { get; set; }

        /// <summary>
        /// Chassi do veículo cadastrado.
        /// </summary>
        [JsonProperty("chassi")]
        public string Chassi { get; set; }

        /// <summary>
        /// Código de compartilhamento.
        /// </summary>
        [JsonProperty("codigo")]
        public string Codigo { get; set; }

        /// <summary>
        /// Informa se o veículo está cadastrado como tendo abastecimento "N" para "Não" ou "Gasolina", "Etanol", "Álcool", "Diesel", "Flex", "Gasolina/Gás" ou "Gasolina/Etanol".
        /// </summary>
        [JsonProperty("combustivel")]
        public string Combustivel { get; set; }

        /// <summary>
        /// Cor do veículo cadastrado.
        /// </summary>
        [JsonProperty("cor")]
        public string Cor { get; set; }

        /// <summary>
        /// Descrição do veículo (Modelo/Marca do carro, Marca/Modelo do Caminhão, Marca/Modelo/Apelido da Moto).
        /// </summary>
        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        /// <summary>
        /// Identificador do tipo do veículo cadastrado.
        /// </summary>
        [JsonProperty("icone")]
        public VeiculoEnum TipoVeiculo { get; set; }

        /// <summary>
        /// Identificador do veículo cadastrado.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Marca do veículo cadastrado.
        /// </summary>
        [JsonProperty("marca")]
        public string Marca { get; set; }

        /// <summary>
        /// Modelo do veículo cadastrado.
        /// </summary>
        [JsonProperty("modelo")]
        public string Modelo { get; set; }

        /// <summary>
        /// Identificador(ID) do módulo do veículo cadastrado.
        /// </summary>
        [JsonProperty("modulo")]
        public string Modulo { get; set; }

        /// <summary>
        /// Placa do veículo cadastrado.
        /// </summary>
        [JsonProperty("placa")]
        public string Placa { get; set; }

        /// <summary>
        /// Renavam do veículo cadastrado.
        /// </summary>
        [JsonProperty("renavam")]
        public string Renavam { get; set; }

        /// <summary>
        /// Nome de acionamento da saída 1.
        /// </summary>
        [JsonProperty("saida1")]
        public string Saida1 { get; set; }

        /// <summary>
        /// Nome de acionamento da saída 2.
        /// </summary>
        [JsonProperty("saida2")]
        public string Saida2 { get; set; }

        /// <summary>
        /// Nome de acionamento da saída 3.
        /// </summary>
        [JsonProperty("saida3")]
        public string Saida3 { get; set; }

        /// <summary>
        /// Nome de acionamento da saída 4.
        /// </summary>
        [JsonProperty("saida4")]
        public string Saida4 { get; set; }

        /// <summary>
        /// Identificador(ID) do Sistema do Veículo.
        /// </summary>
        [JsonProperty("sistema")]
        public string Sistema { get; set; }

        /// <summary>
        /// UTC do veículo cadastrado.
        /// </summary>
        [JsonProperty("timezone")]
        public string Timezone { get; set; }

        /// <summary>
        /// Tipo do Consumo da Frota quando estiverem configurados para medição quantitativas ("L" para Litro e "R" para Real).
        /// </summary>
        [JsonProperty("tipoConsumo")]
        public string TipoConsumo { get; set; }
    }

    /// <summary>
    /// Links a vehicle to the customer that owns it; Cliente is virtual so VeiculosSubCliente can
    /// read the owner ID from another key.
    /// </summary>
    public class VeiculosCliente
    {
        /// <summary>
        /// Placa do veículo cadastrado.
        /// </summary>
        [JsonProperty("placa")]
        public string Placa { get; set; }

        /// <summary>
        /// Identificador do veículo.
        /// </summary>
        [JsonProperty("id_veiculo")]
        public string IdVeiculo { get; set; }

        /// <summary>
        /// Identificador(ID) do módulo do veículo.
        /// </summary>
        [JsonProperty("modulo")]
        public string Modulo { get; set; }

        /// <summary>
        /// Identificador(ID) do cliente ao qual o veículo está vinculado.
        /// </summary>
        [JsonProperty("cliente")]
        public virtual string Cliente { get; set; }

        /// <summary>
        /// Nome fantasia do cliente ao qual o veículo está vinculado.
        /// </summary>
        [JsonProperty("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// CPF/CNPJ do cliente ao qual o veículo está vinculado.
        /// </summary>
        [JsonProperty("cpf/cnpj")]
        public string CPFCNPJ { get; set; }
    }

    /// <summary>
    /// Same link, but the owner ID comes from "subcliente"; the inherited "cliente" key is no
    /// longer mapped in this subclass.
    /// </summary>
    public class VeiculosSubCliente : VeiculosCliente
    {
        /// <summary>
        /// Identificador(ID) do subcliente ao qual o veículo está vinculado.
        /// </summary>
        [JsonProperty("subcliente")]
        public override string Cliente { get; set; }
    }

    public class Versao
    {
        /// <summary>
        /// Firmware da versão do rastreador.
        /// </summary>
        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        /// <summary>
        /// Coluna auxiliar para identificação de overflow.
        /// </summary>
        [JsonProperty("fabricante")]
        public string Fabricante { get; set; }

        /// <summary>
        /// ID da versão que vincula o aparelho a identificação de overflow.
        /// </summary>
        [JsonProperty("id_versao")]
        public string IdVersao { get; set; }

        /// <summary>
        /// Valor máximo para identificação de overflow.
        /// </summary>
        [JsonProperty("max_id")]
        public string IdMaximo { get; set; }

        /// <summary>
        /// Valor mínimo para identificação de overflow.
        /// </summary>
        [JsonProperty("min_id")]
        public string IdMinimo { get; set; }
    }
}
