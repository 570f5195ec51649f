/*
 * Plain property holder for a CodAlm, CodEmpr, DescAlm row; no behavior.
 */
namespace ZenmeNix.DTO
{
    public class AlmoxarifadoDTO
    {
        public int CodAlm { get; set; }
        public int CodEmpr { get; set; }
        public string DescAlm { get; set; }
    }
}
