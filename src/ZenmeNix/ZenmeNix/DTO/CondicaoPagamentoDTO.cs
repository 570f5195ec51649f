/*
 * Target of CondicaoPagamentoBLL; Conexao converts the FlagAtivoCondPgto column value to bool
 * through Convert.ChangeType.
 */
namespace ZenmeNix.DTO
{
    public class CondicaoPagamentoDTO
    {
        public int CodCondPgto { get; set; }
        public int CodEmpr { get; set; }
        public string DescCondPgto { get; set; }
        public bool FlagAtivoCondPgto { get; set; }
    }
}
