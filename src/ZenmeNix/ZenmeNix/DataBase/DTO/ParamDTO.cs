/*
 * Supplies one named value for a SQL placeholder. The name includes the "@" exactly as it appears
 * in the command text.
 */
namespace ZenmeNix.DataBase.DTO
{
    public class ParamDTO
    {
        public string NomeParametro { get; set; }
        public object ValorParametro { get; set; }
    }
}
