/*
 * Updates the Funcionario row matching @CodFunc, writing every other parameter as a column;
 * returns false on failure or when nothing changed.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace ZenmeNix.BLL
{
    public class FuncionarioBLL
    {
        public bool AlterarImeiFuncionario(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Atualizar("Funcionario", lstParam, configuracaoDto, "CodFunc");
        }
    }
}
