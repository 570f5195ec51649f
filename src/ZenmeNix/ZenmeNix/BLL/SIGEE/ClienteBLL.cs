/*
 * Inserts, edits and lists customers for the task-management side. Outcomes are returned as the
 * strings "true" and "false", or as a code converted to text. The listing builds its filters from
 * codes in configuracaoDto, but the values come from the parameter list, so the two have to agree.
 */
using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class ClienteBLL
    {
        public string InserirCliente(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("Cliente", lstParam, configuracaoDto) ? "true" : "false";
        }

        /// <summary>
        /// IFNULL turns an empty result into 0, so a seller with no customers gets "0". The newest
        /// customer is taken as the highest CodCli for that company and seller.
        /// </summary>
        public string RetornarUltimoClienteInseridoFuncionario(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().RetornarValor("SELECT IFNULL(MAX(CodCli), 0) FROM Cliente WHERE CodEmpr = @CodEmpr AND CodFunc = @CodFunc", lstParam, configuracaoDto).ToString();
        }

        public string EditarCliente(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // The update is keyed on CodCli, so the parameter list must include it.
            return new Conexao().Atualizar("Cliente", lstParam, configuracaoDto, "CodCli") ? "true" : "false";
        }

        public List<ClienteDTO> RetornarClientes(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            string comando = "SELECT * FROM Cliente WHERE CodEmpr = @CodEmpr";

            // A zero code means "no filter". The clause is only added when the configuration holds
            // a non-zero code, and @CodCli must then be in the list.
            if (configuracaoDto.CodCli != 0)
            {
                comando += " AND CodCli = @CodCli";
            }

            // Both filters can be combined. With CodCli 5 and CodFunc 7, the query matches only
            // customer 5 when it belongs to seller 7.
            if (configuracaoDto.CodFunc != 0)
            {
                comando += " AND CodFunc = @CodFunc";
            }

            return new Conexao().RetornarLista<ClienteDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
