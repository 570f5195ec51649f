/*
 * Reads and inserts customers of one company through Conexao. One private builder gives both read
 * methods the same filters. The active filter is always part of the query, and the seller filter
 * is added when the configuration asks for it. The caller's parameter list must match whichever
 * placeholders the query ends up with.
 */
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.BLL
{
    public class ClienteBLL
    {
        /// <summary>
        /// The single-customer read adds its own clause to this text, so both reads apply the same
        /// active and seller filters.
        /// </summary>
        private string MontarConsulta(ConfiguracaoDTO configuracaoDto)
        {
            // An @FlagAtivoCli of 0 returns every customer, and any other value keeps only rows
            // whose FlagAtivoCli is 1.
            string comando = "SELECT * FROM Cliente WHERE CodEmpr = @CodEmpr AND (@FlagAtivoCli = 0 OR FlagAtivoCli = 1)";
            // When TemParametroVendedor is set, the list must also carry @CodVend. A customer
            // belonging to another seller is then never returned, even when asked for by CodCli.
            return configuracaoDto.TemParametroVendedor ? comando + " AND CodVend1 = @CodVend" : comando;
        }

        public List<ClienteDTO> RetornarTodosClientes(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarLista<ClienteDTO>(MontarConsulta(configuracaoDto), lstParam, configuracaoDto);
        }

        public ClienteDTO RetornarCliente(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarObjeto<ClienteDTO>(MontarConsulta(configuracaoDto) + " AND CodCli = @CodCli", lstParam, configuracaoDto);
        }

        public bool InserirCliente(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("Cliente", lstParam, configuracaoDto);
        }
    }
}
