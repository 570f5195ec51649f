/*
 * Row shape for TabelaPrecoBLL: a PrecoProd for a company, client and product.
 */
namespace ZenmeNix.DTO
{
    public class TabelaPrecoDTO
    {
        public int CodEmpr { get; set; }
        public int CodCli { get; set; }
        public int CodProd { get; set; }
        public double PrecoProd { get; set; }
    }
}
