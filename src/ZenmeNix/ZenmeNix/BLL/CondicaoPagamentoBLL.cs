/*
 * Lists a company's payment conditions through Conexao.RetornarLista.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class CondicaoPagamentoBLL
    {
        public List<CondicaoPagamentoDTO> RetornarCondicoesPagamento(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // A @FlagAtivoCondPgto of 0 returns every condition; any other value keeps only rows
            // whose FlagAtivoCondPgto is 1.
            string comando = "SELECT CodCondPgto, CodEmpr, DescCondPgto, FlagAtivoCondPgto FROM CondicaoPagamento " +
                             "WHERE CodEmpr = @CodEmpr AND (@FlagAtivoCondPgto = 0 OR FlagAtivoCondPgto = 1)";

            return new Conexao().RetornarLista<CondicaoPagamentoDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
