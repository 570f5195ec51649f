/*
 * Inserts sales orders and lists them for a company and @CodVend1, with Conexao building and
 * running the SQL.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class PedidoVendaBLL
    {
        /// <summary>
        /// Returns the id from LAST_INSERT_ID, or 0 when the insert fails, with the message left in
        /// configuracaoDto.Erro.
        /// </summary>
        public int InserirPedidoVenda(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().InserirRetornarCodigo("PedidoVenda", lstParam, configuracaoDto);
        }

        public List<PedidoVendaDTO> ListarPedidoVenda(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarLista<PedidoVendaDTO>("SELECT * FROM PedidoVenda WHERE CodEmpr = @CodEmpr AND CodVend1 = @CodVend1", lstParam, configuracaoDto);
        }
    }
}
