/*
 * Answers per-day questions about expense reimbursements: both public methods run one scalar
 * SELECT over the rows for an employee, expense code and calendar day, differing only in the
 * expression selected.
 */
using DTO.SIGEE;
using System;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace BLL.SIGEE
{
    public class ReembolsoDespesaBLL
    {
        /// <summary>
        /// DATE() on both sides matches any time on the same day, so records at 09:15 and 17:40 of
        /// one date both match.
        /// </summary>
        private const string Filtro = " FROM ReembolsoDespesa WHERE CodFunc = @CodFunc AND CodDespesa = @CodDespesa AND DATE(DtHrCadReembolsoDespesa) = DATE(@DtHrCadReembolsoDespesa)";

        private object RetornarValor(string campo, ReembolsoDespesaDTO reembolsoDespesaDto)
        {
            // Fixed settings, so Conexao always opens the connection string named Banco3_1
            // whatever the caller uses elsewhere.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodFunc", ValorParametro = reembolsoDespesaDto.CodFunc });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodDespesa", ValorParametro = reembolsoDespesaDto.CodDespesa });
            lstParam.Add(new ParamDTO { NomeParametro = "@DtHrCadReembolsoDespesa", ValorParametro = reembolsoDespesaDto.DtHrCadReembolsoDespesa });

            return new Conexao().RetornarValor("SELECT " + campo + Filtro, lstParam, configuracaoDto);
        }

        public int RetornarQtdDespesaKmPorDia(ReembolsoDespesaDTO reembolsoDespesaDto)
        {
            // COUNT(*) always yields one row, so no match gives 0.
            return Convert.ToInt32(RetornarValor("COUNT(*)", reembolsoDespesaDto));
        }

        public double RetornarDespesaKmFuncionarioDia(ReembolsoDespesaDTO reembolsoDespesaDto)
        {
            return Convert.ToDouble(RetornarValor("QtdKm", reembolsoDespesaDto));
        }
    }
}
