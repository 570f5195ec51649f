/*
 * Reads the storage locations of one company, using the caller's parameter list to supply the
 * @CodEmpr value the query filters on.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class AlmoxarifadoBLL
    {
        public List<AlmoxarifadoDTO> RetornarAlmoxarifados(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // The caller's list must hold a parameter named @CodEmpr, because the query filters on
            // it and has no fallback when that parameter is missing.
            return new Conexao().RetornarLista<AlmoxarifadoDTO>("SELECT CodAlm, CodEmpr, DescAlm FROM Almoxarifado WHERE CodEmpr = @CodEmpr", lstParam, configuracaoDto);
        }
    }
}
