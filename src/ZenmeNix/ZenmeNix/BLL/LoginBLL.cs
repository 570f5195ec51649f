/*
 * Looks up an employee, either by user name and password or by device IMEI alone. Both lookups
 * return the same three columns through one shared query prefix.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class LoginBLL
    {
        /// <summary>
        /// The prefix ends in "WHERE ", so each caller must append a complete condition. The
        /// selected columns are the ones a LoginDTO is filled from.
        /// </summary>
        private const string Consulta = "SELECT CodFunc, CodEmpr, NomeFunc FROM Funcionario WHERE ";

        public LoginDTO ValidarLogin(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarObjeto<LoginDTO>(Consulta + "Usuario = @Usuario AND Senha = @Senha", lstParam, configuracaoDto);
        }

        public LoginDTO ValidarLoginPorImei(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarObjeto<LoginDTO>(Consulta + "Imei = @Imei", lstParam, configuracaoDto);
        }
    }
}
