/*
 * Stores expense types and lists every expense type of one company. The listing ignores every
 * field of the DTO except CodEmpr and runs with a fixed configuration.
 */
using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace DAO.SIGEE
{
    public class TipoDespesaDAO
    {
        public bool InserirTipoDespesa(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("TipoDespesa", lstParam, configuracaoDto);
        }

        /// <summary>
        /// No active filter is applied, so inactive expense types are returned too.
        /// </summary>
        public List<TipoDespesaDTO> Listar(TipoDespesaDTO tipoDespesaDto)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = tipoDespesaDto.CodEmpr });

            return new Conexao().RetornarLista<TipoDespesaDTO>("SELECT * FROM TipoDespesa WHERE CodEmpr = @CodEmpr", lstParam, configuracaoDto);
        }
    }
}
