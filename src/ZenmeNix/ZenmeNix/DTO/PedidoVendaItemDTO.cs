/*
 * Holds the product code and quantity of an order item; the stock update reads them.
 */
namespace ZenmeNix.DTO
{
    public class PedidoVendaItemDTO
    {
        public int CodProd { get; set; }
        /// <summary>
        /// A double, so fractional quantities are subtracted from the balance as they are.
        /// </summary>
        public double QtdItem { get; set; }
    }
}
