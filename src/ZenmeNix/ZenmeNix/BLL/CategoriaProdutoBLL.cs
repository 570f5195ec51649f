/*
 * Builds the SQL that lists a company's product categories and passes it with the caller's
 * parameters to Conexao.RetornarLista, which maps each row onto CategoriaProdutoDTO.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class CategoriaProdutoBLL
    {
        public List<CategoriaProdutoDTO> RetornarCategoriaProdutos(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            string comando = "SELECT CodCatProd, CodEmpr, DescCatProd FROM CategoriaProduto WHERE CodEmpr = @CodEmpr";

            // With TemParametroCliente set, only categories that have a product priced for @CodCli
            // in TabelaPreco are kept, so lstParam must then hold @CodCli.
            if (configuracaoDto.TemParametroCliente)
            {
                comando += " AND CodCatProd IN (SELECT p.CodCatProd FROM Produto p INNER JOIN TabelaPreco t ON t.CodEmpr = p.CodEmpr AND t.CodProd = p.CodProd " +
                           "WHERE t.CodEmpr = @CodEmpr AND t.CodCli = @CodCli)";
            }

            return new Conexao().RetornarLista<CategoriaProdutoDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
