/*
 * Stores customer types and lists them per company, with an option to leave out inactive ones. The
 * listing uses its own fixed configuration rather than one passed in by the caller.
 */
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

        /// <summary>
        /// A zero for ativos returns every type of the company, while any other value keeps only
        /// types whose flag is 1.
        /// </summary>
        public List<TipoClienteDTO> Listar(int codEmpr, int ativos)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            lstParam.Add(new ParamDTO { NomeParametro = "@FlagAtivoTipoCliente", ValorParametro = ativos });

            // The active filter is decided in SQL from the parameter, so the same command text
            // serves both cases.
            string comando = "SELECT * FROM TipoCliente WHERE CodEmpr = @CodEmpr AND (@FlagAtivoTipoCliente = 0 OR FlagAtivoTipoCliente = 1)";
            return new Conexao().RetornarLista<TipoClienteDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
