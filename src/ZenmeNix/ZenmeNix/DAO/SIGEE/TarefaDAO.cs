/*
 * Stores tasks and lists them for one company. The listing builds its own configuration and
 * parameters from a TarefaDTO. A zero employee or task code turns that filter off inside the SQL
 * itself, instead of changing the command text.
 */
using DTO.SIGEE;
using System;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;

namespace DAO.SIGEE
{
    public class TarefaDAO
    {
        public bool InserirTarefa(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return new Conexao().Inserir("Tarefa", lstParam, configuracaoDto);
        }

        /// <summary>
        /// MAX returns NULL when the employee has no tasks, and IFNULL turns that into 0, so the
        /// method then returns 0.
        /// </summary>
        public int RetornarUltimaTarefaInserida(List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return Convert.ToInt32(new Conexao().RetornarValor("SELECT IFNULL(MAX(CodTarefa), 0) FROM Tarefa WHERE CodFunc = @CodFunc AND CodEmpr = @CodEmpr", lstParam, configuracaoDto));
        }

        /// <summary>
        /// The incoming TarefaDTO only supplies CodEmpr, CodFunc and CodTarefa.
        /// </summary>
        public List<TarefaDTO> Listar(TarefaDTO tarefaDto)
        {
            // This method does not take a configuration from the caller; every listing runs with
            // these fixed TipoBanco and TipoConexao values.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO { TipoBanco = 3, TipoConexao = 1 };

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = tarefaDto.CodEmpr });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodFunc", ValorParametro = tarefaDto.CodFunc });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodTarefa", ValorParametro = tarefaDto.CodTarefa });

            // Each "@X = 0 OR column = @X" pair makes a zero code match every row. CodFunc 7 with
            // CodTarefa 0 therefore returns all of employee 7's tasks.
            string comando = "SELECT * FROM Tarefa WHERE CodEmpr = @CodEmpr AND (@CodFunc = 0 OR CodFunc = @CodFunc) AND (@CodTarefa = 0 OR CodTarefa = @CodTarefa)";
            return new Conexao().RetornarLista<TarefaDTO>(comando, lstParam, configuracaoDto);
        }
    }
}
