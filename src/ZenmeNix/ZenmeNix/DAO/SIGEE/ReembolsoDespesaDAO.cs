/*
 * Inserts expense reimbursements returning the new identity, and lists them using a
 * ReembolsoDespesaDTO as the filter.
 */
using DTO.SIGEE;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace DAO.SIGEE
{
    public class ReembolsoDespesaDAO
    {
        /// <summary>
        /// Returns the LAST_INSERT_ID value, or 0 on failure with the message in
        /// configuracaoDto.Erro.
        /// </summary>
        public int InserirReembolsoDespesaIdentity(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().InserirRetornarCodigo("ReembolsoDespesa", lstParam, configuracaoDto);
        }

        public List<ReembolsoDespesaDTO> Listar(ReembolsoDespesaDTO reembolsoDespesaDto)
        {
            // Listar ignores caller settings and always uses the connection string Banco3_1.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = reembolsoDespesaDto.CodEmpr });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodFunc", ValorParametro = reembolsoDespesaDto.CodFunc });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodReembolsoDespesa", ValorParametro = reembolsoDespesaDto.CodReembolsoDespesa });

            // A zero CodFunc or CodReembolsoDespesa switches that filter off: CodFunc 0 with
            // CodReembolsoDespesa 0 lists every row of the company, while CodReembolsoDespesa 7
            // returns only that record.
            string comando = "SELECT * FROM ReembolsoDespesa WHERE CodEmpr = @CodEmpr AND (@CodFunc = 0 OR CodFunc = @CodFunc) " +
                             "AND (@CodReembolsoDespesa = 0 OR CodReembolsoDespesa = @CodReembolsoDespesa)";
            return new Conexao().RetornarLista<ReembolsoDespesaDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
