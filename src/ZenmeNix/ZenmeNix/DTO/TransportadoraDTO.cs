/*
 * Row shape for TransportadoraBLL; names mirror the selected columns.
 */
namespace ZenmeNix.DTO
{
    public class TransportadoraDTO
    {
        public int CodTransp { get; set; }
        public int CodEmpr { get; set; }
        public string NomeTransp { get; set; }
    }
}
