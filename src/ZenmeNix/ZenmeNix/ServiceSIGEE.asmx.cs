/*
 * Exposes script-callable web methods that save and read tasks, expenses, attachments, client
 * records, client and expense types, routes and user locations by delegating to DAO and BLL
 * classes. Most methods follow the same path: they build a ConfiguracaoDTO from the two fixed
 * fields and, usually, the company code, fill a list of named ParamDTO values, and pass both to
 * one data-layer call. Boolean results become the strings "true" or "false". Three methods chain
 * two calls: creating a task or a client then fetches the newest row's code, and saving an expense
 * then stores its image as an attachment. Several list methods return an empty list instead of
 * letting an exception through.
 */
using DAO.SIGEE;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using System.Web.Script.Serialization;
using BLL.SIGEE;

namespace ZenmeNix
{
    /// <summary>
    /// Descrição resumida de ServiceSIGEE
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ServiceSIGEE_Producao : System.Web.Services.WebService
    {
        /// <summary>
        /// These readonly values are copied into the ConfiguracaoDTO of every method here except
        /// VerificarDespesaKm. Changing either one changes the connection settings that all those
        /// data-layer calls receive.
        /// </summary>
        private readonly int tipoConexao = 1;
        private readonly int tipoBanco = 3;

        /// <summary>
        /// Creates a task and returns the code of the newest task for the same employee and
        /// company, or "0" if the insert fails. The ScriptMethod attribute with UseHttpGet false
        /// means script clients must call it with POST, and the response is serialised as JSON.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirTarefa(int codTarefa,
                                     string descricaoTarefa,
                                     int codCli,
                                     int flagFinalizadaTarefa,
                                     string descricaoServico,
                                     string observacoes,
                                     int codFunc,
                                     int codEmpr,
                                     string dataCadTarefa)
        {

            // The same confDTO is reused for the insert and for the follow-up query, so both run
            // with the same connection settings and company code.
            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;
            confDTO.CodEmpr = codEmpr;

            // Each ParamDTO pairs a parameter name with a value. The names are passed to TarefaDAO
            // as they stand, so a misspelt name here is not caught at compile time.
            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@DescricaoTarefa", ValorParametro = descricaoTarefa });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodCli", ValorParametro = codCli });
            listaParam.Add(new ParamDTO() { NomeParametro = "@FlagFinalizadaTarefa", ValorParametro = flagFinalizadaTarefa });
            // dataCadTarefa goes to the data layer exactly as the caller sent it. Unlike the date
            // in InserirDespesa, it is not parsed or reformatted.
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCadTarefa", ValorParametro = dataCadTarefa });
            // A new task gets the textual form of DateTime.MinValue for check-in and check-out.
            // Real times are written later by AtualizarDadosTarefa.
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCheckIn", ValorParametro = "0001-01-01 00:00:00" });
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCheckOut", ValorParametro = "0001-01-01 00:00:00" });
            listaParam.Add(new ParamDTO() { NomeParametro = "@DescricaoServico", ValorParametro = descricaoServico });
            listaParam.Add(new ParamDTO() { NomeParametro = "@Observacoes", ValorParametro = observacoes });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            TarefaDAO tarefa = new TarefaDAO();
            // The boolean is turned into a string only to be tested on the next line. Only a true
            // result from the DAO leads to the second query.
            string Operacao = tarefa.InserirTarefa(listaParam, confDTO) ? "true" : "false";

            if (Operacao == "true")
            {
                // The lookup filters only by employee and company, so the code returned is
                // whatever RetornarUltimaTarefaInserida reports as the latest task for that pair.
                var paramSelect = new List<ParamDTO>();
                paramSelect.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
                paramSelect.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                return tarefa.RetornarUltimaTarefaInserida(paramSelect, confDTO).ToString();
            }
            else
                return "0";
        }

        /// <summary>
        /// Saves an expense in two steps. First it inserts the reimbursement row and reads back its
        /// generated code. Then it stores the Base64 image as an attachment linked to that code. It
        /// returns "false" if either step reports failure. If the attachment step fails or throws,
        /// this method leaves the reimbursement row from the first step in place.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirDespesa(int codDespesa,
                                     int codEmpr,
                                     string observacao,
                                     double valor,
                                     int codFunc,
                                     string dtHrDesp,
                                     string imageBin,
                                     double qtdKm)
        {

            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;
            confDTO.CodEmpr = codEmpr;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodDespesa", ValorParametro = codDespesa });
            // Convert.ToDateTime parses with the server's current culture and throws
            // FormatException on text it cannot read. There is no try block here, so that
            // exception leaves the method. A value read as 2:07 PM becomes "… 14:07:00", in
            // 24-hour form with seconds.
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCadReembolsoDespesa", ValorParametro = Convert.ToDateTime(dtHrDesp).ToString("yyyy-MM-dd HH:mm:ss") });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            listaParam.Add(new ParamDTO() { NomeParametro = "@Observacao", ValorParametro = observacao });
            listaParam.Add(new ParamDTO() { NomeParametro = "@ValorDespesa", ValorParametro = valor });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
            listaParam.Add(new ParamDTO() { NomeParametro = "@QtdKm", ValorParametro = qtdKm });

            int codReembolso = 0;
            ReembolsoDespesaDAO reembolsoDAO = new ReembolsoDespesaDAO();
            // The DAO returns the new reimbursement's code. That code is the only link between the
            // expense and its attachment.
            codReembolso = reembolsoDAO.InserirReembolsoDespesaIdentity(listaParam, confDTO);

            // A code of 0 is the failure signal. The image is then never decoded or stored.
            if (codReembolso == 0)
                return "false";

            // listaParam is replaced, not cleared, so the expense parameters above cannot leak
            // into the attachment insert.
            listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodTarefa", ValorParametro = 0 });
            // The document name is "IMG" plus the server's local time to the second. An upload at
            // 14:07:09 gets a name ending in "140709", and two uploads in the same second get the
            // same name.
            listaParam.Add(new ParamDTO() { NomeParametro = "@NomeDocumento", ValorParametro = "IMG" + DateTime.Now.ToString("yyyyMMddHHmmss") });
            listaParam.Add(new ParamDTO() { NomeParametro = "@UrlDoc", ValorParametro = string.Empty });
            // Convert.FromBase64String throws FormatException on invalid Base64 and
            // ArgumentNullException on null. Either exception is raised after the reimbursement
            // has already been inserted.
            listaParam.Add(new ParamDTO() { NomeParametro = "@DocBin", ValorParametro = Convert.FromBase64String(imageBin) });
            // CodTarefa 0 together with a real CodReembolso marks this attachment as belonging to
            // an expense. AtualizarDadosTarefa uses the opposite pair to attach images to tasks.
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodReembolso", ValorParametro = codReembolso });

            AnexoTarefaBLL anexoBLL = new AnexoTarefaBLL();
            bool Operacao = anexoBLL.Inserir(listaParam, confDTO);

            // Evaluates to "true" only when the attachment insert succeeded and codReembolso is
            // positive. Every other combination gives "false".
            return !Operacao ? "false" : Operacao && codReembolso > 0 ? "true" : "false";
        }

        /// <summary>
        /// Creates a client type and returns "true" or "false" from the DAO. The registration time
        /// comes from the server clock, not from the caller.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirTipoCliente(int codTipoCli,
                                          string nome,
                                          int ativo,
                                          int codEmpr)
        {

            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;
            confDTO.CodEmpr = codEmpr;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodTipoCliente", ValorParametro = codTipoCli });
            listaParam.Add(new ParamDTO() { NomeParametro = "@NomeTipoCliente", ValorParametro = nome });
            listaParam.Add(new ParamDTO() { NomeParametro = "@FlagAtivoTipoCliente", ValorParametro = ativo });
            // The timestamp uses the server's local time in yyyy-MM-dd HH:mm:ss form, the same
            // format the other methods use for string dates.
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCadTipoCliente", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            TipoClienteDAO tipoClienteDAO = new TipoClienteDAO();

            return tipoClienteDAO.InserirTipoCliente(listaParam, confDTO) ? "true" : "false";
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirTipoDespesa(int codTipoDes,
                                          string nome,
                                          int ativo,
                                          int codEmpr)
        {

            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;
            confDTO.CodEmpr = codEmpr;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodTipoDespesa", ValorParametro = codTipoDes });
            listaParam.Add(new ParamDTO() { NomeParametro = "@NomeDespesa", ValorParametro = nome });
            listaParam.Add(new ParamDTO() { NomeParametro = "@FlagAtivoTipoDespesa", ValorParametro = ativo });
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCadTipoDespesa", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            TipoDespesaDAO tipoDespesaDAO = new TipoDespesaDAO();

            return tipoDespesaDAO.InserirTipoDespesa(listaParam, confDTO) ? "true" : "false";
        }

        /// <summary>
        /// Lists expense types for a company by passing a TipoDespesaDTO whose only filter set here
        /// is CodEmpr. Any exception produces an empty list, so a caller cannot tell a failure from
        /// a company with no types.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.TipoDespesaDTO> ListarTipoDespesa(int codEmpr)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;
                confDTO.CodEmpr = codEmpr;

                // This DTO is the filter handed to Listar; CodEmpr is the only field given a value
                // here.
                global::DTO.SIGEE.TipoDespesaDTO tipoDespesaDto = new global::DTO.SIGEE.TipoDespesaDTO();
                tipoDespesaDto.CodEmpr = codEmpr;

                TipoDespesaDAO tipoDespesaDAO = new TipoDespesaDAO();

                List<global::DTO.SIGEE.TipoDespesaDTO> listaTipoDespesa = new List<global::DTO.SIGEE.TipoDespesaDTO>();

                // The result of Listar replaces the empty list built on the line above.
                listaTipoDespesa = tipoDespesaDAO.Listar(tipoDespesaDto);

                return listaTipoDespesa;
            }
            catch (Exception)
            {
                return new List<global::DTO.SIGEE.TipoDespesaDTO>();
            }
        }

        /// <summary>
        /// Lists client types for a company. ativos is passed unchanged to TipoClienteDAO.Listar,
        /// which decides how it filters. Exceptions produce an empty list.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.TipoClienteDTO> ListarTipoCliente(int codEmpr, int ativos)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;
                confDTO.CodEmpr = codEmpr;

                TipoClienteDAO tipoClienteDAO = new TipoClienteDAO();
                List<global::DTO.SIGEE.TipoClienteDTO> listaTipoCliente = new List<global::DTO.SIGEE.TipoClienteDTO>();

                listaTipoCliente = tipoClienteDAO.Listar(codEmpr, ativos);

                return listaTipoCliente;
            }
            catch (Exception)
            {
                return new List<global::DTO.SIGEE.TipoClienteDTO>();
            }
        }

        /// <summary>
        /// Lists tasks using a filter DTO with the company, employee and task codes. How a code of
        /// 0 is treated is decided inside TarefaDAO.Listar. Exceptions produce an empty list.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.TarefaDTO> ListarTarefa(int codEmpr, int codFunc, int codTarefa)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;
                confDTO.CodEmpr = codEmpr;

                global::DTO.SIGEE.TarefaDTO tarefaDto = new global::DTO.SIGEE.TarefaDTO();
                tarefaDto.CodEmpr = codEmpr;
                tarefaDto.CodFunc = codFunc;
                tarefaDto.CodTarefa = codTarefa;

                TarefaDAO tarefaDao = new TarefaDAO();
                List<global::DTO.SIGEE.TarefaDTO> listaTarefa = new List<global::DTO.SIGEE.TarefaDTO>();

                listaTarefa = tarefaDao.Listar(tarefaDto);

                return listaTarefa;

            }
            catch (Exception)
            {

                return new List<global::DTO.SIGEE.TarefaDTO>();
            }
        }

        /// <summary>
        /// Lists expense reimbursements filtered by company, employee and reimbursement code, in
        /// the same way as ListarTarefa. Exceptions produce an empty list.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.ReembolsoDespesaDTO> ListarReembolso(int codEmpr, int codFunc, int codReembolso)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;
                confDTO.CodEmpr = codEmpr;

                global::DTO.SIGEE.ReembolsoDespesaDTO reembolsoDto = new global::DTO.SIGEE.ReembolsoDespesaDTO();
                reembolsoDto.CodEmpr = codEmpr;
                reembolsoDto.CodFunc = codFunc;
                reembolsoDto.CodReembolsoDespesa = codReembolso;

                ReembolsoDespesaDAO reembolsoDAO = new ReembolsoDespesaDAO();
                List<global::DTO.SIGEE.ReembolsoDespesaDTO> listaReembolso = new List<global::DTO.SIGEE.ReembolsoDespesaDTO>();

                listaReembolso = reembolsoDAO.Listar(reembolsoDto);

                return listaReembolso;

            }
            catch (Exception)
            {

                return new List<global::DTO.SIGEE.ReembolsoDespesaDTO>();
            }
        }

        /// <summary>
        /// Records a user's latest coordinates and battery percentage, stamped with the server's
        /// current time. It returns the DAO's boolean as "true" or "false", and any exception, of
        /// any type, also gives "false".
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string AtualizarLatitudeLongitude(int codEmpr,
                                                int codUsu,
                                                double latitude,
                                                double longitude,
                                                double porcentagemBateria)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;
                confDTO.CodEmpr = codEmpr;

                List<ParamDTO> listaParam = new List<ParamDTO>();
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodUsu", ValorParametro = codUsu });
                // Latitude and longitude arrive as doubles here. InserirHistoricoLocalizacao takes
                // its coordinates as strings.
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeEnd", ValorParametro = latitude });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeEnd", ValorParametro = longitude });
                listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrUltimaAtualizacao", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                listaParam.Add(new ParamDTO() { NomeParametro = "@PorcentagemBateria", ValorParametro = porcentagemBateria });

                UsuarioDAO usuarioDAO = new UsuarioDAO();
                return usuarioDAO.AtualizarLongitudeLatitude(listaParam, confDTO) ? "true" : "false";
            }
            catch
            {
                return "false";
            }

        }

        /// <summary>
        /// Adds a location-history entry through HistoricoLocalizacaoBLL. Latitude, longitude and
        /// battery are passed as the caller's strings, with no parsing. The entry time comes from
        /// the server clock. There is no try block, so exceptions from the BLL reach the caller.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirHistoricoLocalizacao(string latitude,
                                                string longitude,
                                                string bateria,
                                                int codEmpr,
                                                int codUsu,
                                                string endereco)
        {
            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@Latitude", ValorParametro = latitude });
            listaParam.Add(new ParamDTO() { NomeParametro = "@Longitude", ValorParametro = longitude });
            listaParam.Add(new ParamDTO() { NomeParametro = "@Bateria", ValorParametro = bateria });
            listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrHistorico", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodUsu", ValorParametro = codUsu });
            listaParam.Add(new ParamDTO() { NomeParametro = "@Endereco", ValorParametro = endereco });

            HistoricoLocalizacaoBLL historicoBLL = new HistoricoLocalizacaoBLL();
            return historicoBLL.InserirHistoricoLocalizacao(listaParam, confDTO) ? "true" : "false";
        }

        /// <summary>
        /// Returns location history for a company. When codUsu is 0 it does not filter by user.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.HistoricoLocalizacaoDTO> RetornarHistoricoLocalizacao(int codEmpr, int codUsu)
        {
            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // For codUsu 0, only @CodEmpr is sent and confDTO.CodUsu stays unset. For codUsu 5,
            // @CodUsu is added and confDTO.CodUsu is set to 5. Both are set together so the BLL
            // sees the filter in both places.
            if (codUsu != 0)
            {
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodUsu", ValorParametro = codUsu });
                confDTO.CodUsu = codUsu;
            }

            HistoricoLocalizacaoBLL historicoBLL = new HistoricoLocalizacaoBLL();
            return historicoBLL.RetornarHistoricoLocalizacao(listaParam, confDTO);
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public global::DTO.SIGEE.UsuarioDTO ValidarUsuarioPeloTelefone(string telefone)
        {
            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@Tel1Func", ValorParametro = telefone });

            UsuarioDAO usuarioDAO = new UsuarioDAO();
            return usuarioDAO.ValidarLoginPorTelefone(listaParam, confDTO);
        }

        /// <summary>
        /// Creates a client and returns the newest client code for the employee and company. It
        /// returns "0" if the BLL does not report "true" or if any exception occurs, so "0" is this
        /// method's failure value.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirCliente(string cnpjCpf,
                                    string ieCli,
                                    string razaoSocial,
                                    string nomeFantasia,
                                    string tel1Cli,
                                    string cep,
                                    string logrEnd,
                                    string numEnd,
                                    string dtHrCadCli,
                                    string bairroEnd,
                                    string cidadeEnd,
                                    string codUf,
                                    string complEnd,
                                    int flagAtivoCli,
                                    int codEmpr,
                                    string latitudeEnd,
                                    string longitudeEnd,
                                    int codFunc)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;

                List<ParamDTO> listaParam = new List<ParamDTO>();
                listaParam.Add(new ParamDTO() { NomeParametro = "@CGCCPFCli", ValorParametro = cnpjCpf });
                listaParam.Add(new ParamDTO() { NomeParametro = "@RazaoCli", ValorParametro = razaoSocial });
                listaParam.Add(new ParamDTO() { NomeParametro = "@NReduzCli", ValorParametro = nomeFantasia });
                listaParam.Add(new ParamDTO() { NomeParametro = "@IECli", ValorParametro = ieCli });
                listaParam.Add(new ParamDTO() { NomeParametro = "@Tel1Cli", ValorParametro = tel1Cli });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LogrEnd", ValorParametro = logrEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@ComplEnd", ValorParametro = complEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@NumEnd", ValorParametro = numEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@BairroEnd", ValorParametro = bairroEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CidadeEnd", ValorParametro = cidadeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodUF", ValorParametro = codUf });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CEP", ValorParametro = cep });
                listaParam.Add(new ParamDTO() { NomeParametro = "@FlagAtivoCli", ValorParametro = flagAtivoCli });
                // The registration time is the server's current DateTime object, not a formatted
                // string. The dtHrCadCli argument does not reach the data layer.
                listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCadCli", ValorParametro = DateTime.Now });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeEnd", ValorParametro = latitudeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeEnd", ValorParametro = longitudeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });

                ClienteBLL clienteBLL = new ClienteBLL();
                string Operacao = clienteBLL.InserirCliente(listaParam, confDTO);
                // The BLL result is compared with the exact, case-sensitive string "true". Any
                // other text counts as failure.
                if (Operacao == "true")
                {
                    // A separate list is built so the lookup receives only company and employee.
                    // The BLL's string result is returned unchanged.
                    List<ParamDTO> listaParamAux = new List<ParamDTO>();
                    listaParamAux.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                    listaParamAux.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
                    return clienteBLL.RetornarUltimoClienteInseridoFuncionario(listaParamAux, confDTO);

                }
                else
                    return "0";
            }
            catch
            {
                return "0";
            }
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string EditarCliente(string cnpjCpf,
                                     string ieCli,
                                     string razaoSocial,
                                     string nomeFantasia,
                                     string tel1Cli,
                                     string cep,
                                     string logrEnd,
                                     string numEnd,
                                     string dtHrCadCli,
                                     string bairroEnd,
                                     string cidadeEnd,
                                     string codUf,
                                     string complEnd,
                                     int flagAtivoCli,
                                     int codEmpr,
                                     string latitudeEnd,
                                     string longitudeEnd,
                                     int codFunc,
                                     int codCli)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;

                List<ParamDTO> listaParam = new List<ParamDTO>();
                listaParam.Add(new ParamDTO() { NomeParametro = "@CGCCPFCli", ValorParametro = cnpjCpf });
                listaParam.Add(new ParamDTO() { NomeParametro = "@RazaoCli", ValorParametro = razaoSocial });
                listaParam.Add(new ParamDTO() { NomeParametro = "@NReduzCli", ValorParametro = nomeFantasia });
                listaParam.Add(new ParamDTO() { NomeParametro = "@IECli", ValorParametro = ieCli });
                listaParam.Add(new ParamDTO() { NomeParametro = "@Tel1Cli", ValorParametro = tel1Cli });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LogrEnd", ValorParametro = logrEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@ComplEnd", ValorParametro = complEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@NumEnd", ValorParametro = numEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@BairroEnd", ValorParametro = bairroEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CidadeEnd", ValorParametro = cidadeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodUF", ValorParametro = codUf });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CEP", ValorParametro = cep });
                listaParam.Add(new ParamDTO() { NomeParametro = "@FlagAtivoCli", ValorParametro = flagAtivoCli });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeEnd", ValorParametro = latitudeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeEnd", ValorParametro = longitudeEnd });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodCli", ValorParametro = codCli });

                ClienteBLL clienteBLL = new ClienteBLL();
                string Operacao = clienteBLL.EditarCliente(listaParam, confDTO);

                return Operacao;

            }
            catch
            {
                return "false";
            }

        }

        /// <summary>
        /// Stores a Base64 image as an attachment to a task. Only if that succeeds does it write
        /// the check-in and check-out times, coordinates, distance, texts and completion flag. Bad
        /// Base64, an unparsable date or a null description or observation throws, and the catch
        /// turns it into "false". Errors raised after the attachment insert still leave the
        /// attachment saved.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string AtualizarDadosTarefa(string dtHrCheckIn, string dtHrCheckOut, int flagFinalizaTarefa, int codEmpr, int codTarefa, int codFunc,
                                            string latitudeCheckIn, string longitudeCheckIn, string latitudeCheckOut, string longitudeCheckOut,
                                            double distancia, string imageBin, string descricaoTarefa, string observacoes)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;

                List<ParamDTO> listaParam = new List<ParamDTO>();
                // TarefaBLL is created here but used only in the final update call.
                TarefaBLL tarefa = new TarefaBLL();

                listaParam.Add(new ParamDTO() { NomeParametro = "@CodTarefa", ValorParametro = codTarefa });
                // The document name uses the same "IMG" plus timestamp pattern as InserirDespesa,
                // with the same collision within one second.
                listaParam.Add(new ParamDTO() { NomeParametro = "@NomeDocumento", ValorParametro = "IMG" + DateTime.Now.ToString("yyyyMMddHHmmss") });
                listaParam.Add(new ParamDTO() { NomeParametro = "@UrlDoc", ValorParametro = string.Empty });
                listaParam.Add(new ParamDTO() { NomeParametro = "@DocBin", ValorParametro = Convert.FromBase64String(imageBin) });
                // CodReembolso 0 with a real CodTarefa marks the attachment as belonging to a task
                // rather than an expense.
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodReembolso", ValorParametro = 0 });

                AnexoTarefaBLL anexoBLL = new AnexoTarefaBLL();
                bool Operacao = anexoBLL.Inserir(listaParam, confDTO);

                // A failed attachment returns before the task update, so the task row is not
                // changed.
                if (!Operacao)
                    return "false";

                listaParam = new List<ParamDTO>();
                // Both dates are parsed with the server culture and rewritten as yyyy-MM-dd
                // HH:mm:ss. An unparsable value throws here, after the attachment has already been
                // stored.
                listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCheckIn", ValorParametro = Convert.ToDateTime(dtHrCheckIn).ToString("yyyy-MM-dd HH:mm:ss") });
                listaParam.Add(new ParamDTO() { NomeParametro = "@DtHrCheckOut", ValorParametro = Convert.ToDateTime(dtHrCheckOut).ToString("yyyy-MM-dd HH:mm:ss") });
                listaParam.Add(new ParamDTO() { NomeParametro = "@FlagFinalizadaTarefa", ValorParametro = flagFinalizaTarefa });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodTarefa", ValorParametro = codTarefa });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeCheckIn", ValorParametro = latitudeCheckIn });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeCheckIn", ValorParametro = longitudeCheckIn });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeCheckOut", ValorParametro = latitudeCheckOut });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeCheckOut", ValorParametro = longitudeCheckOut });
                listaParam.Add(new ParamDTO() { NomeParametro = "@Distancia", ValorParametro = distancia });
                // Trim removes leading and trailing spaces from the texts. A null text throws
                // NullReferenceException, which the catch turns into "false".
                listaParam.Add(new ParamDTO() { NomeParametro = "@DescricaoTarefa", ValorParametro = descricaoTarefa.Trim() });
                listaParam.Add(new ParamDTO() { NomeParametro = "@Observacoes", ValorParametro = observacoes.Trim() });

                return tarefa.AtualizarDadosTarefa(listaParam, confDTO);
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// Records one route segment for a task: start and end addresses with their coordinates,
        /// plus a km value. The BLL's string result is returned, or "false" on any exception.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirTrajeto(int codTarefa, string logradouroInicial, string logradouroFinal, string latidudeLogIni,
                                         string longitudeLogIni, string latitudeLogFin, string longitudeLogFin, double km)
        {
            try
            {
                ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
                confDTO.TipoBanco = tipoBanco;
                confDTO.TipoConexao = tipoConexao;

                List<ParamDTO> listaParam = new List<ParamDTO>();
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodTarefa", ValorParametro = codTarefa });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LogradouroInicial", ValorParametro = logradouroInicial });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeLogIni", ValorParametro = latidudeLogIni });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeLogIni", ValorParametro = longitudeLogIni });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LogradouroFinal", ValorParametro = logradouroFinal });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LatitudeLogFin", ValorParametro = latitudeLogFin });
                listaParam.Add(new ParamDTO() { NomeParametro = "@LongitudeLogFin", ValorParametro = longitudeLogFin });
                listaParam.Add(new ParamDTO() { NomeParametro = "@Km", ValorParametro = km });

                TarefaTrajetoBLL trajetoBLL = new TarefaTrajetoBLL();
                return trajetoBLL.InserirTrajeto(listaParam, confDTO);

            }
            catch (Exception)
            {
                return "false";
            }
        }

        /// <summary>
        /// Returns clients for a company. codCli or codFunc equal to 0 means that filter is left
        /// out.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<global::DTO.SIGEE.ClienteDTO> RetornarClientes(int codEmpr, int codCli, int codFunc)
        {
            ConfiguracaoDTO confDTO = new ConfiguracaoDTO();
            confDTO.TipoBanco = tipoBanco;
            confDTO.TipoConexao = tipoConexao;

            List<ParamDTO> listaParam = new List<ParamDTO>();
            listaParam.Add(new ParamDTO() { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            // With codCli 0 and codFunc 7, the list holds @CodEmpr and @CodFunc, and only
            // confDTO.CodFunc is set. Each filter is added to the parameter list and to confDTO
            // together.
            if (codCli != 0)
            {
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodCli", ValorParametro = codCli });
                confDTO.CodCli = codCli;
            }
            if (codFunc != 0)
            {
                listaParam.Add(new ParamDTO() { NomeParametro = "@CodFunc", ValorParametro = codFunc });
                confDTO.CodFunc = codFunc;
            }

            ClienteBLL clienteBLL = new ClienteBLL();

            return clienteBLL.RetornarClientes(listaParam, confDTO);
        }

        /// <summary>
        /// Finds an employee's expense for the day given in data, with the expense code fixed to 8.
        /// It returns that expense's value as text only when exactly one such record exists, and
        /// "0" otherwise. No ConfiguracaoDTO is built here. There is no try block, so a date
        /// Convert.ToDateTime cannot parse throws to the caller.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string VerificarDespesaKm(int codFunc, string data)
        {
            DateTime dtDados = Convert.ToDateTime(data);

            global::DTO.SIGEE.ReembolsoDespesaDTO redesDto = new global::DTO.SIGEE.ReembolsoDespesaDTO();
            redesDto.CodFunc = codFunc;
            // The whole parsed DateTime, including any time part, is placed in the DTO. How it is
            // matched to a day is decided by the BLL methods that receive it.
            redesDto.DtHrCadReembolsoDespesa = dtDados;
            // Both BLL calls below receive this same DTO, so they look up the same expense code.
            redesDto.CodDespesa = 8;

            ReembolsoDespesaBLL redesBLL = new ReembolsoDespesaBLL();

            // The count is checked before the value is read. This way the value is fetched only
            // when a single record exists.
            int qtdExistente = redesBLL.RetornarQtdDespesaKmPorDia(redesDto);

            // With a count of 0 or 2 the result is "0", the same text as an expense whose value is
            // zero. ToString formats the BLL's value with the server culture.
            return qtdExistente == 1 ? redesBLL.RetornarDespesaKmFuncionarioDia(redesDto).ToString() : "0";
        }
    }
}
