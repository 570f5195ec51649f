/*
 * Plain carrier of CodFunc, CodEmpr and NomeFunc; holds no logic.
 */
namespace ZenmeNix.DTO
{
    public class LoginDTO
    {
        public int CodFunc { get; set; }
        public int CodEmpr { get; set; }
        public string NomeFunc { get; set; }
    }
}
