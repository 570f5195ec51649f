/*
 * Inserts a TarefaTrajeto row from lstParam and returns the result as the text "true" or "false".
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class TarefaTrajetoBLL
    {
        public string InserirTrajeto(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("TarefaTrajeto", lstParam, configuracaoDto) ? "true" : "false";
        }
    }
}
