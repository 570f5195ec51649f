/*
 * Updates a user's columns and looks a user up by phone.
 */
using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace DAO.SIGEE
{
    public class UsuarioDAO
    {
        public bool AtualizarLongitudeLatitude(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // Keys on CodUsu and CodEmpr; every other parameter becomes a SET column.
            return new Conexao().Atualizar("Usuario", lstParam, configuracaoDto, "CodUsu", "CodEmpr");
        }

        public UsuarioDTO ValidarLoginPorTelefone(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // No match yields an empty UsuarioDTO with CodUsu 0, not null.
            return new Conexao().RetornarObjeto<UsuarioDTO>("SELECT * FROM Usuario WHERE Tel1Func = @Tel1Func", lstParam, configuracaoDto);
        }
    }
}
