/*
 * Carries the database choice, the company and the query switches between callers and the query
 * classes. Several fields change which SQL is built, beyond just supplying values.
 */
using ZenmeNix.DTO;

namespace ZenmeNix.DataBase.DTO
{
    public class ConfiguracaoDTO
    {
        public int TipoBanco { get; set; }
        public int TipoConexao { get; set; }
        public int CodEmpr { get; set; }
        public bool TemParametroVendedor { get; set; }
        public bool TemParametroCliente { get; set; }
        public bool TemParametroProduto { get; set; }
        public int FlagEstoqueStatus { get; set; }
        public ProdutoDTO Produto { get; set; }
        /// <summary>
        /// Must be set before an order item is inserted, because the stock update reads it.
        /// </summary>
        public PedidoVendaItemDTO PedidoVendaItem { get; set; }
        public string Erro { get; set; }
        /// <summary>
        /// A non-zero value here adds a CodCli filter to the task-side customer listing.
        /// </summary>
        public int CodCli { get; set; }
        public int CodFunc { get; set; }
        public int CodUsu { get; set; }
    }
}
