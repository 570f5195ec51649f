/*
 * Row shape filled by CategoriaProdutoBLL; property names must match the selected column names.
 */
namespace ZenmeNix.DTO
{
    public class CategoriaProdutoDTO
    {
        public int CodCatProd { get; set; }
        public int CodEmpr { get; set; }
        public string DescCatProd { get; set; }
    }
}
