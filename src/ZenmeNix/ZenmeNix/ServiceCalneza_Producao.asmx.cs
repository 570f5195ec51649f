/*
 * Exposes web methods that a client calls to log in, read reference data (payment conditions,
 * clients, carriers, product categories, products, warehouses, price lists, stock, sales orders)
 * and insert clients, sales orders and order items. Every method follows the same path: it builds
 * a new ConfiguracaoDTO from the caller's tipoBanco and a fixed TipoBanco, collects named ParamDTO
 * values, hands both to a newly created BLL object and returns that object's result. No state is
 * shared between calls, because each request builds its own configuration and parameter list. The
 * insert methods take one '#'-delimited string in which each field's position decides its
 * parameter name, so the client must send the fields in exactly the order the switch expects. All
 * methods except InserirCliente are marked to answer in JSON.
 */
using ZenmeNix.BLL;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace ZenmeNix
{
    /// <summary>
    /// Descrição resumida de ServiceCalneza_Producao
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ServiceCalneza_Producao : System.Web.Services.WebService
    {
        /// <summary>
        /// Valida se as informações estão corretas, atualiza o IMEI do funcionário e retorna os dados do login. 
        /// </summary>
        /// <param name="usuario"></param>
        /// <param name="senha"></param>
        /// <param name="imei"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Valida se os dados do login existem")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public LoginDTO ValidarUsuario(string usuario, string senha, string imei, int tipoBanco)
        {
            // Cria o objeto de configuração 
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            // The caller's tipoBanco goes into TipoConexao, while TipoBanco is fixed at 2 here,
            // unlike every other method in this class, which sets 1. The same configuration object
            // is passed to the IMEI update below, so both calls run with these values.
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 2;

            // Cria a lista de parametros
            List<ParamDTO> lstParam = new List<ParamDTO>();
            // Parameter names carry the "@" prefix and are handed to the BLL by name, so the
            // spelling must match what the BLL expects.
            lstParam.Add(new ParamDTO { NomeParametro = "@Usuario", ValorParametro = usuario });
            lstParam.Add(new ParamDTO { NomeParametro = "@Senha", ValorParametro = senha });

            // Cria o objeto BLL
            LoginBLL objLoginBLL = new LoginBLL();

            // Efetua a validação do login conforme parametros informados anteriormente
            LoginDTO objLoginDTO = objLoginBLL.ValidarLogin(lstParam, configuracaoDto);

            // A CodFunc of zero is taken as a failed login, and the IMEI update is skipped. The
            // DTO is returned either way, so the caller tells failure from success by checking
            // CodFunc for zero.
            if (objLoginDTO.CodFunc != 0)
            {
                // Cria a lista de parametros para atualizar o IMEI
                List<ParamDTO> lstParamIMEI = new List<ParamDTO>();
                // The employee code comes from the login result, not from the request, so the IMEI
                // is stored against the account that was just validated.
                lstParamIMEI.Add(new ParamDTO { NomeParametro = "@CodFunc", ValorParametro = objLoginDTO.CodFunc });
                lstParamIMEI.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = imei });

                FuncionarioBLL objFuncionarioBLL = new FuncionarioBLL();
                // The update's outcome is not checked, and the login DTO is returned whether or
                // not the update succeeded. There is no try block, so an exception from either BLL
                // call leaves the web method unhandled.
                objFuncionarioBLL.AlterarImeiFuncionario(lstParamIMEI, configuracaoDto);
            }

            return objLoginDTO;
        }

        /// <summary>
        ///  Valida se existe login para o IMEI informado e retorna os dados do login. 
        /// </summary>
        /// <param name="imei"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Valida se os dados do login existem por número de IMEI do funcionário")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public LoginDTO ValidarUsuarioPeloImei(string imei, int tipoBanco)
        {
            // Cria o objeto de configuração 
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            // Cria a lista de parametros
            List<ParamDTO> lstParam = new List<ParamDTO>();
            // The IMEI is the only parameter; no user name or password is sent on this path.
            lstParam.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = imei });

            // Cria o objeto BLL
            LoginBLL objLoginBLL = new LoginBLL();

            // Efetua a validação do login conforme parametros informados anteriormente
            LoginDTO objLoginDTO = objLoginBLL.ValidarLoginPorImei(lstParam, configuracaoDto);

            return objLoginDTO;
        }

        /// <summary>
        ///  Retorna a lista de condições de pagamentos
        /// </summary>
        /// <param name="codEmpr"></param>
        /// <param name="somenteAtivos"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retorna as condições de pagamento")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<DTO.CondicaoPagamentoDTO> RetornarCondicoesPagamento(int codEmpr, bool somenteAtivos, int tipoBanco)
        {
            // Any exception from building the request or from the BLL is caught, and the method
            // returns an empty list. A caller therefore sees the same result for an error as for
            // no matching rows.
            try
            {
                ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
                configuracaoDto.TipoConexao = tipoBanco;
                configuracaoDto.TipoBanco = 1;

                List<ParamDTO> lstParam = new List<ParamDTO>();
                lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                // The active-only filter is passed as a bool here, whereas RetornarClientes passes
                // its active flag as an int.
                lstParam.Add(new ParamDTO { NomeParametro = "@FlagAtivoCondPgto", ValorParametro = somenteAtivos });

                CondicaoPagamentoBLL objCondicaoPagBLL = new CondicaoPagamentoBLL();
                List<DTO.CondicaoPagamentoDTO> listaCondicaoPagamento = objCondicaoPagBLL.RetornarCondicoesPagamento(lstParam, configuracaoDto);

                return listaCondicaoPagamento;
            }
            catch (Exception)
            {
                return new List<DTO.CondicaoPagamentoDTO>();
            }
            
        }

        /// <summary>
        /// Retornar os dados de um determinado cliente
        /// </summary>
        /// <param name="codCli"></param>
        /// <param name="codEmpr"></param>
        /// <param name="somenteAtivo"></param>
        /// <param name="tipoBanco"></param>
        /// <param name="codFunc"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retorna os clientes")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<DTO.ClienteDTO> RetornarClientes(int codCli, int codEmpr, int tipoBanco, int somenteAtivo, int codFunc)
        {
            // Cria o objeto de conexão e passa o parametro para o tipo de conexão
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParamDto = new List<ParamDTO>();

            // A codCli of zero means no specific client: @CodCli is left out, and the branch below
            // lists every client of the company instead of fetching one.
            if (codCli != 0)
            {
                lstParamDto.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
            }

            lstParamDto.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            // somenteAtivo is passed through as received, with no check that it is 0 or 1.
            lstParamDto.Add(new ParamDTO { NomeParametro = "@FlagAtivoCli", ValorParametro = somenteAtivo });

            // A nonzero codFunc adds a seller filter, and TemParametroVendedor tells the BLL that
            // @CodVend is present. The flag is set explicitly in both branches, so it always
            // matches the parameter list.
            if (codFunc != 0)
            {
                lstParamDto.Add(new ParamDTO { NomeParametro = "@CodVend", ValorParametro = codFunc });
                configuracaoDto.TemParametroVendedor = true;
            }
            else
            {
                configuracaoDto.TemParametroVendedor = false;
            }

            // Efetua a consulta com os dados
            ClienteBLL objClienteBLL = new ClienteBLL();

            List<DTO.ClienteDTO> listaCliente = new List<DTO.ClienteDTO>();

            // The choice of BLL call depends only on codCli. For example, codCli=0, codEmpr=3,
            // codFunc=0 sends @CodEmpr and @FlagAtivoCli to RetornarTodosClientes. codCli=15 sends
            // @CodCli, @CodEmpr and @FlagAtivoCli to RetornarCliente.
            if (codCli == 0)
            {
                listaCliente = objClienteBLL.RetornarTodosClientes(lstParamDto, configuracaoDto);
            }
            else
            {
                // The single result is wrapped in a list, so the response shape is the same in
                // both branches and holds exactly one element here.
                listaCliente.Add(objClienteBLL.RetornarCliente(lstParamDto, configuracaoDto));
            }

            return listaCliente;
        }

        /// <summary>
        ///  Retorna a lista de transportadoras por empresa caso exista 
        /// </summary>
        /// <param name="codEmpr"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retornar as transportadoras por empresa")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<TransportadoraDTO> RetornarTransportadoras(int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParam = new List<ParamDTO>();
            // Company is the only filter, and there is no try block, so a BLL exception leaves the
            // method unhandled.
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            TransportadoraBLL objTranspBLL = new TransportadoraBLL();
            List<DTO.TransportadoraDTO> listaTransportadora = objTranspBLL.RetornarTransportadora(lstParam, configuracaoDto);

            return listaTransportadora;
        }

        /// <summary>
        /// Retornar as categoria dos produtos 
        /// </summary>
        /// <param name="codEmpr"></param>
        /// <param name="tipoBanco"></param>
        /// <param name="codCli"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retornar as categoria dos produtos por empresa")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<CategoriaProdutoDTO> RetornarCategoriasProdutos(int codEmpr, int tipoBanco, int codCli)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // A nonzero codCli adds @CodCli and raises TemParametroCliente. For zero, the flag is
            // not touched here and keeps whatever value ConfiguracaoDTO starts with.
            if (codCli != 0)
            {
                lstParam.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
                configuracaoDto.TemParametroCliente = true;
            }

            CategoriaProdutoBLL objCategoriaProdBLL = new CategoriaProdutoBLL();
            List<DTO.CategoriaProdutoDTO> listaCategoriaProduto = objCategoriaProdBLL.RetornarCategoriaProdutos(lstParam, configuracaoDto);

            return listaCategoriaProduto;
        }

        /// <summary>
        /// Retornar os produtos
        /// </summary>
        /// <param name="codCategoria"></param>
        /// <param name="codProd"></param>
        /// <param name="codEmpr"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retornar os produtos")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<ProdutoDTO> RetornarProdutos(int codCategoria, int codProd, int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // @CodProd and @CodCatProd are added only when nonzero, so the parameter list grows
            // with the filters the caller actually sent.
            if (codProd != 0)
            {
                lstParam.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
            }

            if (codCategoria != 0)
            {
                lstParam.Add(new ParamDTO { NomeParametro = "@CodCatProd", ValorParametro = codCategoria });
            }

            ProdutoBLL objProdutoBLL = new ProdutoBLL();
            List<DTO.ProdutoDTO> listaProdutos = new List<DTO.ProdutoDTO>();

            // The cases are checked in order. codProd=10, codEmpr=1 fetches one product.
            // codProd=0, codCategoria=4, codEmpr=1 sends @CodEmpr and @CodCatProd to the list
            // call. codEmpr=0 with codCategoria=0 makes no BLL call and returns an empty list.
            if (codProd != 0 && codEmpr != 0)
            {
                listaProdutos.Add(objProdutoBLL.RetornarProduto(lstParam, configuracaoDto));
            }
            else if (codCategoria != 0 || codEmpr != 0)
            {
                // This branch is also reached with a nonzero codProd when codEmpr is 0 and
                // codCategoria is set; the list call then receives @CodProd as well.
                listaProdutos = objProdutoBLL.RetornarProdutos(lstParam, configuracaoDto);
            }

            return listaProdutos;
        }

        /// <summary>
        /// Retornar os almoxarifados
        /// </summary>
        /// <param name="codEmpr"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod(Description = "Retornar os almoxarifados por empresa")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<DTO.AlmoxarifadoDTO> RetornarAlmoxarifados(int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParam = new List<ParamDTO>();
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // Warehouses are filtered by company only, and the BLL's list is returned as is.
            AlmoxarifadoBLL objAlmoxarifadoBLL = new AlmoxarifadoBLL();
            List<AlmoxarifadoDTO> listaAlmoxarifados = objAlmoxarifadoBLL.RetornarAlmoxarifados(lstParam, configuracaoDto);

            return listaAlmoxarifados;
        }

        /// <summary>
        /// Insere cliente e retorna true ou a descrição do erro
        /// </summary>
        /// <param name="dados"></param>
        /// <param name="tipoBanco"></param>
        /// <returns></returns>
        [WebMethod]
        public string InserirCliente(string dados, int tipoBanco)
        {
            // The configuration is built outside the try block so that the catch can still read
            // configuracaoDto.Erro.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            try
            {
                // Each '#'-separated field maps by position to a column name. For example, "Loja
                // X#LX#3" yields only @RazaoCli, @NReduzCli and @CodCondPgto, plus the two fixed
                // values added after the loop. Missing trailing fields are simply left out, and
                // fields past index 19 match no case and are ignored. A null dados throws here and
                // is handled by the catch.
                string[] dadosCliente = dados.Split('#');
                List<ParamDTO> lstParam = new List<ParamDTO> { };

                for (int i = 0; i < dadosCliente.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            // Every client field is passed as the raw string from the split, with
                            // no conversion; parsing to column types is left to the layers below.
                            lstParam.Add(new ParamDTO { NomeParametro = "@RazaoCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 1:
                            lstParam.Add(new ParamDTO { NomeParametro = "@NReduzCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 2:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodCondPgto", ValorParametro = dadosCliente[i] });
                            break;
                        case 3:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = dadosCliente[i] });
                            break;
                        case 4:
                            lstParam.Add(new ParamDTO { NomeParametro = "@DDDTel1Cli", ValorParametro = dadosCliente[i] });
                            break;
                        case 5:
                            lstParam.Add(new ParamDTO { NomeParametro = "@Tel1Cli", ValorParametro = dadosCliente[i] });
                            break;
                        case 6:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CGCCPFCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 7:
                            lstParam.Add(new ParamDTO { NomeParametro = "@LogrEnd", ValorParametro = dadosCliente[i] });
                            break;
                        case 8:
                            lstParam.Add(new ParamDTO { NomeParametro = "@NumEnd", ValorParametro = dadosCliente[i] });
                            break;
                        case 9:
                            lstParam.Add(new ParamDTO { NomeParametro = "@ComplEnd", ValorParametro = dadosCliente[i] });
                            break;
                        case 10:
                            lstParam.Add(new ParamDTO { NomeParametro = "@BairroEnd", ValorParametro = dadosCliente[i] });
                            break;
                        case 11:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CidadeEnd", ValorParametro = dadosCliente[i] });
                            break;
                        case 12:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodUF", ValorParametro = dadosCliente[i] });
                            break;
                        case 13:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CEP", ValorParametro = dadosCliente[i] });
                            break;
                        case 14:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = dadosCliente[i] });
                            break;
                        case 15:
                            lstParam.Add(new ParamDTO { NomeParametro = "@TipoCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 16:
                            lstParam.Add(new ParamDTO { NomeParametro = "@ObsCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 17:
                            lstParam.Add(new ParamDTO { NomeParametro = "@IECli", ValorParametro = dadosCliente[i] });
                            break;
                        case 18:
                            lstParam.Add(new ParamDTO { NomeParametro = "@EmailNFeCli", ValorParametro = dadosCliente[i] });
                            break;
                        case 19:
                            lstParam.Add(new ParamDTO { NomeParametro = "@NumApp", ValorParametro = dadosCliente[i] });
                            break;
                    }
                }

                // New clients are always inserted as active, and the registration time is the
                // server's local clock, formatted as text with seconds.
                lstParam.Add(new ParamDTO { NomeParametro = "@FlagAtivoCli", ValorParametro = 1 });
                lstParam.Add(new ParamDTO { NomeParametro = "@DtHrCadCli", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });

                ClienteBLL objClienteBLL = new ClienteBLL();
                // Success returns the literal string "true". Failure returns the Erro text on the
                // same configuration object, which depends on the BLL writing its error there.
                return objClienteBLL.InserirCliente(lstParam, configuracaoDto) ? "true" : configuracaoDto.Erro;
            }
            catch
            {
                // The bare catch handles every exception and returns Erro, which holds only what
                // the BLL set before the failure.
                return configuracaoDto.Erro;
            }
        }

        /// <summary>
        /// Inserts a sales order from a '#'-delimited string and returns the integer produced by
        /// the BLL. There is no try block, so a malformed field throws out of the method instead of
        /// returning a value.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public int InserirPedidoVenda(string dados, int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;
            // codEmpr is stored on the configuration as well as added as @CodEmpr after the loop,
            // so the BLL can read it either way.
            configuracaoDto.CodEmpr = codEmpr;

            List<ParamDTO> lstParam = new List<ParamDTO>() { };

            // Fields are assigned by position, as in InserirCliente: index 0 is @NumPedApp, 1 is
            // @CodCli and so on up to 11, which is @Imei. Extra fields are ignored.
            string[] dadosPedidoVenda = dados.Split('#');

            for (int i = 0; i < dadosPedidoVenda.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        lstParam.Add(new ParamDTO { NomeParametro = "@NumPedApp", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 1:
                        lstParam.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 2:
                        lstParam.Add(new ParamDTO { NomeParametro = "@CodCondPgto", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 3:
                        // Convert.ToDateTime parses with the server's current culture, and the
                        // value is rewritten as yyyy-MM-dd, which drops any time of day.
                        lstParam.Add(new ParamDTO { NomeParametro = "@DtHrEntregPed", ValorParametro = Convert.ToDateTime(dadosPedidoVenda[i]).ToString("yyyy-MM-dd") });
                        break;
                    case 4:
                        lstParam.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = dadosPedidoVenda[i] });
                        // One field fills two parameters: the seller on the order is also recorded
                        // as the employee who created it.
                        lstParam.Add(new ParamDTO { NomeParametro = "@CodFuncCadPed", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 5:
                        lstParam.Add(new ParamDTO { NomeParametro = "@SubTotalPed", ValorParametro = Convert.ToDouble(dadosPedidoVenda[i]) });
                        break;
                    case 6:
                        lstParam.Add(new ParamDTO { NomeParametro = "@TotalPed", ValorParametro = Convert.ToDouble(dadosPedidoVenda[i]) });
                        break;
                    case 7:
                        lstParam.Add(new ParamDTO { NomeParametro = "@VFretPed", ValorParametro = Convert.ToDouble(dadosPedidoVenda[i]) });
                        break;
                    case 8:
                        lstParam.Add(new ParamDTO { NomeParametro = "@ValOutrasDesp", ValorParametro = Convert.ToDouble(dadosPedidoVenda[i]) });
                        break;
                    case 9:
                        lstParam.Add(new ParamDTO { NomeParametro = "@CodTransp", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 10:
                        lstParam.Add(new ParamDTO { NomeParametro = "@ObsInterna", ValorParametro = dadosPedidoVenda[i] });
                        break;
                    case 11:
                        lstParam.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = dadosPedidoVenda[i] });
                        break;
                }
            }

            PedidoVendaBLL objPedVBLL = new PedidoVendaBLL();

            // These fixed values are added after the loop, so they are present even when dados has
            // fewer fields. The status is always 1, and both date stamps are date-only strings
            // with no time.
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            lstParam.Add(new ParamDTO { NomeParametro = "@CodStatus", ValorParametro = 1 });
            lstParam.Add(new ParamDTO { NomeParametro = "@DtHrCadPed", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd") });
            lstParam.Add(new ParamDTO { NomeParametro = "@DtHrAtualizaPed", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd") });

            // The BLL's integer is returned unchanged.
            return objPedVBLL.InserirPedidoVenda(lstParam, configuracaoDto);
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public string InserirPedidoVendaItem(string dados, int codEmpr, int tipoBanco)
        {
            // The whole body is inside the try block, so any parse or BLL failure becomes the
            // string "false".
            try
            {
                ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
                configuracaoDto.TipoConexao = tipoBanco;
                configuracaoDto.TipoBanco = 1;
                configuracaoDto.CodEmpr = codEmpr;

                // This DTO collects typed copies of the product code and quantity; it is attached
                // to the configuration after the loop so the BLL can read them without parsing the
                // parameter list.
                PedidoVendaItemDTO objPedidoVendaItem = new PedidoVendaItemDTO();

                List<ParamDTO> lstParam = new List<ParamDTO>() { };

                string[] dadosPedidoVendaItem = dados.Split('#');

                for (int i = 0; i < dadosPedidoVendaItem.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            // The product code is parsed once as int and used for both the
                            // parameter and the DTO, so the two always match.
                            int codProd = Convert.ToInt32(dadosPedidoVendaItem[i]);
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
                            objPedidoVendaItem.CodProd = codProd;
                            break;
                        case 1:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodPed", ValorParametro = dadosPedidoVendaItem[i] });
                            break;
                        case 2:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodAlmSaida", ValorParametro = dadosPedidoVendaItem[i] });
                            break;
                        case 3:
                            // The quantity is parsed once as double and used for both the
                            // parameter and the DTO, as with the product code.
                            double quantidade = Convert.ToDouble(dadosPedidoVendaItem[i]);
                            lstParam.Add(new ParamDTO { NomeParametro = "@QtdItem", ValorParametro = quantidade });
                            objPedidoVendaItem.QtdItem = quantidade;
                            break;
                        case 4:
                            lstParam.Add(new ParamDTO { NomeParametro = "@PrecoItem", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            break;
                        case 5:
                            lstParam.Add(new ParamDTO { NomeParametro = "@SubTotalItem", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            // One field fills both the item subtotal and the item total with the
                            // same value.
                            lstParam.Add(new ParamDTO { NomeParametro = "@TotalItem", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            break;
                        case 6:
                            lstParam.Add(new ParamDTO { NomeParametro = "@NumPedApp", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            break;
                        case 7:
                            lstParam.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            break;
                        case 8:
                            lstParam.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = Convert.ToDouble(dadosPedidoVendaItem[i]) });
                            break;
                    }
                }

                // The update time includes seconds, unlike the date-only stamps written for the
                // order header.
                lstParam.Add(new ParamDTO { NomeParametro = "DtHrAtualizaItem", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                // This must run before the BLL call so that the BLL sees the product code and
                // quantity gathered in the loop.
                configuracaoDto.PedidoVendaItem = objPedidoVendaItem;

                PedidoVendaItemBLL objPedVendaItem = new PedidoVendaItemBLL();
                // The BLL's bool is turned into the strings "true" or "false"; no error text is
                // returned, unlike InserirCliente.
                return objPedVendaItem.InserirPedidoVendaItem(lstParam, configuracaoDto) ? "true" : "false";
            }
            catch
            {
                // Every exception ends here as "false", so the client cannot tell a parse error
                // from a failed insert.
                return "false";
            }
        }

        /// <summary>
        /// Returns price-list rows for a company, optionally narrowed to a client, a product or
        /// both.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<TabelaPrecoDTO> RetornarListaPreco(int codCli, int codEmpr, int codProd, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;

            List<ParamDTO> lstParam = new List<ParamDTO>() { };
            
            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // Each optional filter raises its own flag. For example, codCli=0, codProd=8 sends
            // @CodEmpr and @CodProd, and sets only TemParametroProduto.
            if (codCli != 0)
            {
                lstParam.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
                configuracaoDto.TemParametroCliente = true;
            }

            if (codProd != 0)
            {
                lstParam.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
                configuracaoDto.TemParametroProduto = true;
            }

            TabelaPrecoBLL objTabelaPrecoBLL = new TabelaPrecoBLL();
            return objTabelaPrecoBLL.RetornarListaPreco(lstParam, configuracaoDto);
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<DTO.EstoqueDTO> RetornarEstoqueSaldoProdutos(int codEmpr, int codProd, int flagStatus, int tipoBanco)
        {
            // Returns stock rows for a product. The company and the status flag are given to the
            // BLL through the configuration as well as through the parameters.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;
            configuracaoDto.CodEmpr = codEmpr;

            List<ParamDTO> lstParam = new List<ParamDTO>() { };

            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            ProdutoDTO objProduto = new ProdutoDTO();
            objProduto.CodProd = codProd;

            // Unlike the other lookups, @CodProd is always added, even when codProd is 0, and the
            // same code also reaches the BLL through the ProdutoDTO on the configuration.
            lstParam.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
            
            // flagStatus travels only on the configuration and is not added as a parameter.
            configuracaoDto.FlagEstoqueStatus = flagStatus;
            configuracaoDto.Produto = objProduto;
            
            EstoqueBLL objEstBLL = new EstoqueBLL();
            return objEstBLL.RetornarDadosEstoqueProduto(lstParam, configuracaoDto);
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public List<DTO.PedidoVendaDTO> ListarPedidoVenda(int codEmpr, int codVend1, int tipoBanco)
        {
            // Lists sales orders for a company and seller. The company is set on the configuration
            // as well as passed as a parameter.
            ConfiguracaoDTO configuracaoDto = new ConfiguracaoDTO();
            configuracaoDto.TipoConexao = tipoBanco;
            configuracaoDto.TipoBanco = 1;
            configuracaoDto.CodEmpr = codEmpr;

            List<ParamDTO> lstParam = new List<ParamDTO>() { };

            lstParam.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            // Both filters are always sent, so a codVend1 of 0 is passed as 0 rather than left
            // out, unlike the optional seller filter in RetornarClientes.
            lstParam.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = codVend1 });

            PedidoVendaBLL objPedidoVendaBLL = new PedidoVendaBLL();
            return objPedidoVendaBLL.ListarPedidoVenda(lstParam, configuracaoDto);
        }
    }
}
