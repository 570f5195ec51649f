/*
 * Reads stock balances for a company, narrowing the SQL with flags on configuracaoDto before
 * Conexao.RetornarLista runs it.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class EstoqueBLL
    {
        public List<EstoqueDTO> RetornarDadosEstoqueProduto(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            string comando = "SELECT CodEmpr, CodProd, SaldoEstoque FROM Estoque WHERE CodEmpr = @CodEmpr";

            // A nonzero Produto.CodProd limits the result to one product, so @CodProd must then be
            // in lstParam; a null Produto throws here.
            if (configuracaoDto.Produto.CodProd != 0)
            {
                comando += " AND CodProd = @CodProd";
            }

            // FlagEstoqueStatus 1 drops rows whose balance is zero or negative.
            if (configuracaoDto.FlagEstoqueStatus == 1)
            {
                comando += " AND SaldoEstoque > 0";
            }

            return new Conexao().RetornarLista<EstoqueDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
