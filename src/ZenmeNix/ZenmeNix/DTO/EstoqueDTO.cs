/*
 * Row read by EstoqueBLL; SaldoEstoque arrives through Convert.ChangeType to double.
 */
namespace ZenmeNix.DTO
{
    public class EstoqueDTO
    {
        public int CodEmpr { get; set; }
        public int CodProd { get; set; }
        public double SaldoEstoque { get; set; }
    }
}
