/*
 * Records one sales-order item and then lowers that product's stock balance by the item quantity.
 * The stock update takes its values from configuracaoDto rather than from the item's parameter
 * list, so both must describe the same item.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace ZenmeNix.BLL
{
    public class PedidoVendaItemBLL
    {
        public bool InserirPedidoVendaItem(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            Conexao conexao = new Conexao();

            // The stock is only touched after the item insert reports success. A failed insert
            // leaves the balance as it was.
            if (!conexao.Inserir("PedidoVendaItem", lstParam, configuracaoDto))
            {
                return false;
            }

            List<ParamDTO> lstParamEstoque = new List<ParamDTO>();
            lstParamEstoque.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = configuracaoDto.CodEmpr });
            // PedidoVendaItem must be set on the configuration, or reading CodProd throws here,
            // after the item row has already been inserted.
            lstParamEstoque.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = configuracaoDto.PedidoVendaItem.CodProd });
            lstParamEstoque.Add(new ParamDTO { NomeParametro = "@QtdItem", ValorParametro = configuracaoDto.PedidoVendaItem.QtdItem });

            // The subtraction happens in SQL on the current balance. For example, a balance of 10
            // and a quantity of 4 leaves 6.
            return conexao.Executar("UPDATE Estoque SET SaldoEstoque = SaldoEstoque - @QtdItem WHERE CodEmpr = @CodEmpr AND CodProd = @CodProd", lstParamEstoque, configuracaoDto);
        }
    }
}
