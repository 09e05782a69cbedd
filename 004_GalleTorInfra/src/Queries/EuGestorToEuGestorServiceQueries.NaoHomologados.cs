/*
 * These members of the partial class each throw NotImplementedException when they are called. A
 * caller that asks this class for the boleto, keys, chips, payables, receivables, installed
 * products, trackers, SAC questions, monthly vehicle services or vehicles template therefore gets
 * that exception instead of a query string. Any export that reaches one of these members stops at
 * that exception unless the caller catches it.
 */
using System;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Modules this template does not export: each throws NotImplementedException, as in the other
    /// query templates.
    /// </summary>
    public partial class EuGestorToEuGestorServiceQueries
    {
        public string QueryBoletoInsideTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryChavesTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryChipsTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryContasPagarTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryContasReceberTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryProdutosInstaladosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryRastreadoresTemplate()
        {
            throw new NotImplementedException();
        }

        public string QuerySacQuestoesTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryServicosMensaisVeiculosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryVeiculosTemplate()
        {
            throw new NotImplementedException();
        }
    }
}
