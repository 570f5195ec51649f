/*
 * Lists price table entries for a company, adding client and product filters when configuracaoDto
 * flags them.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class TabelaPrecoBLL
    {
        public List<TabelaPrecoDTO> RetornarListaPreco(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            string comando = "SELECT CodEmpr, CodCli, CodProd, PrecoProd FROM TabelaPreco WHERE CodEmpr = @CodEmpr";

            // Each flag needs its matching parameter in lstParam; with both unset, every price of
            // the company is returned.
            if (configuracaoDto.TemParametroCliente)
            {
                comando += " AND CodCli = @CodCli";
            }

            if (configuracaoDto.TemParametroProduto)
            {
                comando += " AND CodProd = @CodProd";
            }

            return new Conexao().RetornarLista<TabelaPrecoDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
