/*
 * Central MySQL gateway for the BLL and DAO classes: CriarComando resolves the connection string,
 * binds parameters and opens the connection, and each public method runs the command and disposes
 * the command and its connection. Reads map rows to objects by matching column names to property
 * names through reflection. Inserts and updates build their SQL from the parameter names, so each
 * ParamDTO name without its leading @ must be a real column. Write methods catch exceptions, store
 * the message in configuracaoDto.Erro and return false or 0, while read methods let exceptions
 * propagate.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using ZenmeNix.DataBase.DTO;

namespace ZenmeNix.DataBase
{
    public class Conexao
    {
        private MySqlCommand CriarComando(string comando, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            // The name is Banco, then TipoBanco, an underscore and TipoConexao, so TipoBanco 3 and
            // TipoConexao 1 give Banco3_1; a name absent from the configuration makes the indexer
            // return null and the next line throw.
            string nomeConexao = "Banco" + configuracaoDto.TipoBanco + "_" + configuracaoDto.TipoConexao;
            MySqlConnection conexao = new MySqlConnection(ConfigurationManager.ConnectionStrings[nomeConexao].ConnectionString);
            MySqlCommand cmd = new MySqlCommand(comando, conexao);

            // Every ParamDTO is bound by name, so the @ names in the SQL must match NomeParametro.
            foreach (ParamDTO param in lstParam)
            {
                cmd.Parameters.AddWithValue(param.NomeParametro, param.ValorParametro);
            }

            // Opened here so callers get a ready command; each caller disposes the connection
            // through cmd.Connection.
            conexao.Open();
            return cmd;
        }

        public List<T> RetornarLista<T>(string comando, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto) where T : new()
        {
            List<T> lista = new List<T>();

            // Disposing the command does not close its connection, hence the separate using on
            // cmd.Connection.
            using (MySqlCommand cmd = CriarComando(comando, lstParam, configuracaoDto))
            using (cmd.Connection)
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T objeto = new T();

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // GetProperty matches the exact, case-sensitive column name; columns
                        // without a public property of that name are ignored, so SELECT *
                        // tolerates extra columns.
                        PropertyInfo propriedade = typeof(T).GetProperty(reader.GetName(i));

                        // DBNull columns are skipped, leaving the property's default, such as 0 or
                        // null.
                        if (propriedade != null && !reader.IsDBNull(i))
                        {
                            // Convert.ChangeType adapts the provider's value to the property type,
                            // e.g. an int 1 becomes true for a bool property; a Nullable property
                            // type would make it throw.
                            propriedade.SetValue(objeto, Convert.ChangeType(reader.GetValue(i), propriedade.PropertyType));
                        }
                    }

                    lista.Add(objeto);
                }
            }

            return lista;
        }

        public T RetornarObjeto<T>(string comando, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto) where T : new()
        {
            List<T> lista = RetornarLista<T>(comando, lstParam, configuracaoDto);
            // Only the first row is used; an empty result gives a new T with default values, never
            // null.
            return lista.Count > 0 ? lista[0] : new T();
        }

        public object RetornarValor(string comando, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            using (MySqlCommand cmd = CriarComando(comando, lstParam, configuracaoDto))
            using (cmd.Connection)
            {
                // Returns the first column of the first row, or null when there is none.
                return cmd.ExecuteScalar();
            }
        }

        public bool Executar(string comando, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            try
            {
                using (MySqlCommand cmd = CriarComando(comando, lstParam, configuracaoDto))
                using (cmd.Connection)
                {
                    // True only when at least one row was affected; an update matching no row
                    // returns false with Erro left unchanged.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through configuracaoDto.Erro instead of thrown, so callers
                // must read it after a false.
                configuracaoDto.Erro = ex.Message;
                return false;
            }
        }

        public bool Inserir(string tabela, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            return Executar(MontarInsert(tabela, lstParam), lstParam, configuracaoDto);
        }

        public int InserirRetornarCodigo(string tabela, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto)
        {
            try
            {
                // The insert and LAST_INSERT_ID() run as one command on one connection, so the
                // scalar read is the id generated by this insert; any failure returns 0.
                return Convert.ToInt32(RetornarValor(MontarInsert(tabela, lstParam) + "; SELECT LAST_INSERT_ID()", lstParam, configuracaoDto));
            }
            catch (Exception ex)
            {
                configuracaoDto.Erro = ex.Message;
                return 0;
            }
        }

        public bool Atualizar(string tabela, List<ParamDTO> lstParam, ConfiguracaoDTO configuracaoDto, params string[] chaves)
        {
            // Except removes the key names from the SET list and also collapses duplicate names.
            // E.g. @CodUsu, @CodEmpr and @LatitudeEnd with keys CodUsu and CodEmpr give UPDATE
            // Usuario SET LatitudeEnd = @LatitudeEnd WHERE CodUsu = @CodUsu AND CodEmpr =
            // @CodEmpr; each key must also be in lstParam.
            List<string> colunas = lstParam.Select(p => p.NomeParametro.TrimStart('@')).Except(chaves).ToList();
            string comando = "UPDATE " + tabela + " SET " + string.Join(", ", colunas.Select(c => c + " = @" + c)) +
                             " WHERE " + string.Join(" AND ", chaves.Select(c => c + " = @" + c));

            return Executar(comando, lstParam, configuracaoDto);
        }

        private string MontarInsert(string tabela, List<ParamDTO> lstParam)
        {
            List<string> colunas = lstParam.Select(p => p.NomeParametro.TrimStart('@')).ToList();
            // E.g. @CodEmpr and @Latitude for HistoricoLocalizacao give INSERT INTO
            // HistoricoLocalizacao (CodEmpr, Latitude) VALUES (@CodEmpr, @Latitude), keeping the
            // order of lstParam.
            return "INSERT INTO " + tabela + " (" + string.Join(", ", colunas) + ") VALUES (@" + string.Join(", @", colunas) + ")";
        }
    }
}
