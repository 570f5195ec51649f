/*
 * Lists a company's carriers by @CodEmpr; Conexao.RetornarLista maps CodTransp, CodEmpr and
 * NomeTransp onto TransportadoraDTO by matching column to property names.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class TransportadoraBLL
    {
        public List<TransportadoraDTO> RetornarTransportadora(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarLista<TransportadoraDTO>("SELECT CodTransp, CodEmpr, NomeTransp FROM Transportadora WHERE CodEmpr = @CodEmpr", lstParam, configuracaoDto);
        }
    }
}
