/*
 * Queries products for a company; both public methods start from the SELECT built by
 * MontarConsulta, which adds a category filter only when lstParam carries @CodCatProd.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class ProdutoBLL
    {
        private string MontarConsulta(List<ParamDTO> lstParam)
        {
            string comando = "SELECT CodProd, CodEmpr, CodCatProd, DescProd FROM Produto WHERE CodEmpr = @CodEmpr";
            return lstParam.Exists(p => p.NomeParametro == "@CodCatProd") ? comando + " AND CodCatProd = @CodCatProd" : comando;
        }

        public ProdutoDTO RetornarProduto(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // Adds the @CodProd match and returns the first row, or an empty ProdutoDTO with
            // CodProd 0 when none match.
            return new Conexao().RetornarObjeto<ProdutoDTO>(MontarConsulta(lstParam) + " AND CodProd = @CodProd", lstParam, configuracaoDto);
        }

        public List<ProdutoDTO> RetornarProdutos(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarLista<ProdutoDTO>(MontarConsulta(lstParam), lstParam, configuracaoDto);
        }
    }
}
