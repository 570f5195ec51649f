using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace DAO.SIGEE
{
    public class TipoClienteDAO
    {
        public bool InserirTipoCliente(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("TipoCliente", lstParam, configuracaoDto);
        }

        public List<TipoClienteDTO> Listar()
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };
            return new Conexao().RetornarLista<TipoClienteDTO>("SELECT * FROM TipoCliente", new List<ParamDTO>(), configuracaoDto);
        }
    }
}
