/*
 * Row shape for PedidoVenda used by PedidoVendaBLL.ListarPedidoVenda; that query selects every
 * column, and Conexao fills each property whose name matches one, leaving the rest at defaults.
 */
using System;

namespace ZenmeNix.DTO
{
    public class PedidoVendaDTO
    {
        public int CodPed { get; set; }
        public int CodEmpr { get; set; }
        public int NumPedApp { get; set; }
        public int CodCli { get; set; }
        public int CodCondPgto { get; set; }
        /// <summary>
        /// A null date column leaves DateTime.MinValue here, because Conexao skips DBNull values.
        /// </summary>
        public DateTime DtHrEntregPed { get; set; }
        public int CodVend1 { get; set; }
        public int CodFuncCadPed { get; set; }
        public double SubTotalPed { get; set; }
        public double TotalPed { get; set; }
        public double VFretPed { get; set; }
        public double ValOutrasDesp { get; set; }
        public int CodTransp { get; set; }
        public string ObsInterna { get; set; }
        public string Imei { get; set; }
        public int CodStatus { get; set; }
        public DateTime DtHrCadPed { get; set; }
        public DateTime DtHrAtualizaPed { get; set; }
    }
}
