using System;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class PedidoVendaBLL
    {
        public int InserirPedidoVenda(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            Conexao conexao = new Conexao();

            try
            {
                return Convert.ToInt32(conexao.RetornarValor(conexao.MontarInsert("PedidoVenda", lstParam) + "; SELECT LAST_INSERT_ID()", lstParam, configuracaoDto));
            }
            catch (Exception ex)
            {
                configuracaoDto.Erro = ex.Message;
                return 0;
            }
        }

        public List<PedidoVendaDTO> ListarPedidoVenda(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarLista<PedidoVendaDTO>("SELECT * FROM PedidoVenda WHERE CodEmpr = @CodEmpr AND CodVend1 = @CodVend1", lstParam, configuracaoDto);
        }
    }
}
