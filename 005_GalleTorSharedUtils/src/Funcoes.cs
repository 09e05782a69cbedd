/*
 * Stateless static helpers for a Windows Forms client. The folder opener checks that the path
 * exists before handing it to the shell. Other helpers turn a typed list into a DataTable, read a
 * RestSharp response body as a list, format a dot-decimal number in Brazilian style, and map
 * client type names to one-letter codes.
 */
using GalleTor.Domain.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GalleTor.Shared.Utils
{
    public static class Funcoes
    {
        public static void AbrirPasta(string caminho)
        {
            if (ExisteDiretorio(caminho))
            {
                Process.Start(caminho);
            }
        }

        public static bool ExisteDiretorio(string caminho)
        {
            return !string.IsNullOrWhiteSpace(caminho) && Directory.Exists(caminho);
        }

        public static DataTable ConverteParaTabela<T>(List<T> objeto)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();

            foreach (PropertyDescriptor prop in props)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

            foreach (T item in objeto)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;

                table.Rows.Add(row);
            }
            return table;
        }

        public static List<T> DeserializaObjeto<T>(RestSharp.IRestResponse response)
        {
            try
            {
                try
                {
                    // The body is read as a JSON array first; if that fails, it is read as one
                    // object and wrapped in a one-item list.
                    return JsonConvert.DeserializeObject<List<T>>(response.Content);
                }
                catch (Exception)
                {
                    return new List<T>() { JsonConvert.DeserializeObject<T>(response.Content) };
                }
            }
            catch (Exception err)
            {
                // Only the second attempt's error reaches here; its message is prefixed and its
                // Source is kept.
                throw new Exception("Erro ao deserializar o retorno da API: \r\n " + err.Message) { Source = err.Source };
            }
        }

        public static string FormataValorMoeda(string valor)
        {
            // The input must use a dot for decimals, e.g. "1234.5"; null or other text throws.
            double value = double.Parse(valor,CultureInfo.InvariantCulture);

            // pt-BR currency formatting turns 1234.5 into "R$ 1.234,50", and the Replace removes
            // the "R$ " prefix.
            return string.Format(CultureInfo.GetCultureInfo("pt-BR"), "{0:C}", value).Replace("R$ ", "");
        }

        public static bool IsAPI(this SistemaEnum sistema) => sistema == SistemaEnum.Getrak || sistema == SistemaEnum.Omie || sistema == SistemaEnum.Fulltrack;

        public static string ValidaTipoCliente(string tipoCliente)
        {
            // Matching ignores case, and null input throws. Fornecedor and Funcionário both give
            // "F", and unknown names give an empty string.
            switch (tipoCliente.ToUpper())
            {
                case "VENDEDOR":
                    return "V";
                case "CLIENTE":
                    return "C";
                case "FORNECEDOR":
                    return "F";
                case "FUNCIONÁRIO":
                    return "F";
                case "CLIENTE/FORNECEDOR":
                    return "A";
                case "TRANSPORTADOR":
                    return "T";
                case "TÉCNICO":
                    return "Z";
                default:
                    return "";
            }
        }
    }
}
