/*
 * Records and reads location history through Conexao; inserts take their column names from the
 * parameter names.
 */
using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class HistoricoLocalizacaoBLL
    {
        public bool InserirHistoricoLocalizacao(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("HistoricoLocalizacao", lstParam, configuracaoDto);
        }

        public List<HistoricoLocalizacaoDTO> RetornarHistoricoLocalizacao(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            string comando = "SELECT * FROM HistoricoLocalizacao WHERE CodEmpr = @CodEmpr";
            // A nonzero configuracaoDto.CodUsu narrows the list to that user, so @CodUsu must then
            // be in lstParam; zero returns the whole company's history.
            return new Conexao().RetornarLista<HistoricoLocalizacaoDTO>(configuracaoDto.CodUsu != 0 ? comando + " AND CodUsu = @CodUsu" : comando, lstParam, configuracaoDto);
        }
    }
}
