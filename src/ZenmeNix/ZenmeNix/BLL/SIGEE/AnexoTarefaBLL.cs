/*
 * Inserts an AnexoTarefa row, one column per parameter in lstParam; false on failure or when no
 * row is written.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class AnexoTarefaBLL
    {
        public bool Inserir(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("AnexoTarefa", lstParam, configuracaoDto);
        }
    }
}
