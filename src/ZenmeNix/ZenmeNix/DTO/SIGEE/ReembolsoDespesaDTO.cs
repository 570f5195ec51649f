/*
 * Expense reimbursement row, also used as the filter input for ReembolsoDespesaBLL and
 * ReembolsoDespesaDAO.Listar.
 */
using System;

namespace DTO.SIGEE
{
    public class ReembolsoDespesaDTO
    {
        public int CodReembolsoDespesa { get; set; }
        public int CodEmpr { get; set; }
        public int CodFunc { get; set; }
        public int CodDespesa { get; set; }
        /// <summary>
        /// ReembolsoDespesaBLL compares only the date part of this value.
        /// </summary>
        public DateTime DtHrCadReembolsoDespesa { get; set; }
        public string Observacao { get; set; }
        public double ValorDespesa { get; set; }
        public double QtdKm { get; set; }
    }
}
