/*
 * Row shape for ProdutoBLL queries; each property matches a selected column.
 */
namespace ZenmeNix.DTO
{
    public class ProdutoDTO
    {
        public int CodProd { get; set; }
        public int CodEmpr { get; set; }
        public int CodCatProd { get; set; }
        public string DescProd { get; set; }
    }
}
