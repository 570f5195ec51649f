/*
 * Updates a Tarefa row matched on CodTarefa, CodEmpr and CodFunc, reporting the outcome as the
 * string "true" or "false".
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class TarefaBLL
    {
        public string AtualizarDadosTarefa(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Atualizar("Tarefa", lstParam, configuracaoDto, "CodTarefa", "CodEmpr", "CodFunc") ? "true" : "false";
        }
    }
}
