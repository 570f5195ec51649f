/*
 * Exposes a stateless ASMX web service, with JSON-capable script methods, for login, lookups and
 * inserts. The lookups cover payment conditions, clients, carriers, product categories, products,
 * warehouses, price lists, stock balances and sales orders, and the inserts cover clients, sales
 * orders and order items. Every web method builds its own ConfiguracaoDTO, taking TipoConexao from
 * the caller's tipoBanco and fixing TipoBanco at 2. It then collects named SQL-style parameters as
 * ParamDTO entries and hands both objects to a business-layer class, returning that result. Insert
 * methods receive one '#'-separated string, and a field's position decides which parameter name it
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using ZenmeNix.BLL;
using ZenmeNix.DTO;
using System.Web.Script.Serialization;
using System.Web.Script.Services;// Para converter dados json
using ZenmeNix.DataBase.DTO;

namespace ZenmeNix
{
    /// <summary>
    /// The class has no fields, so nothing is shared between requests; each call creates its own
    /// configuration, parameter list and business object.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ServiceCalneza_Homologacao : System.Web.Services.WebService
    {
        /// <summary>
        /// Checks user and password through LoginBLL. When a matching employee is found, it stores
        /// the given IMEI for that employee using the same configuration, and the result of that
        /// update is not checked.
        /// </summary>
        [WebMethod(Description = "Valida se os dados do login existem")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public LoginDTO ValidarUsuario(string usuario, string senha, string imei, int tipoBanco)
        {
            // This configuration block repeats in every method: the caller picks the connection
            // through tipoBanco, while TipoBanco is always 2.
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@Usuario", ValorParametro = usuario });
            paramsDTO.Add(new ParamDTO { NomeParametro = "@Senha", ValorParametro = senha });

            LoginBLL loginBLL = new LoginBLL();
            LoginDTO loginDTO = loginBLL.ValidarLogin(paramsDTO, configuracaoDTO);

            // A CodFunc of zero is taken as a failed login, so the IMEI is only written for a
            // found employee. The check reads loginDTO directly, so it relies on ValidarLogin
            // returning an object.
            if (loginDTO.CodFunc != 0)
            {
                // A new list is used so the update receives only @CodFunc and @Imei, not the login
                // credentials.
                List<ParamDTO> paramDTOs = new List<ParamDTO>();

                paramDTOs.Add(new ParamDTO { NomeParametro = "@CodFunc", ValorParametro = loginDTO.CodFunc });
                paramDTOs.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = imei });

                FuncionarioBLL funcionarioBLL = new FuncionarioBLL();
                funcionarioBLL.AlterarImeiFuncionario(paramDTOs, configuracaoDTO);

            }            

            // The login DTO is returned whether or not the login matched, so the caller must test
            // CodFunc itself.
            return loginDTO;
        }

        /// <summary>
        /// Looks up a login by the device IMEI alone, with no password, and returns the business
        /// layer's result unchanged.
        /// </summary>
        [WebMethod(Description = "Valida se os dados do login existem por número de IMEI do funcionário")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public LoginDTO ValidarUsuarioPeloImei(string imei, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = imei });

            LoginBLL loginBLL = new LoginBLL();
            LoginDTO loginDTO = loginBLL.ValidarLoginPorImei(paramsDTO, configuracaoDTO);
            return loginDTO;
        }

        /// <summary>
        /// Returns payment conditions for one company, optionally only active ones. Any exception
        /// is swallowed and an empty list is returned, so callers cannot tell a failure from a
        /// company without conditions.
        /// </summary>
        [WebMethod(Description = "Retorna as condições de pagamento")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<CondicaoPagamentoDTO> RetornarCondicoesPagamento(int codEmpr, bool somenteAtivos, int tipoBanco)
        {
            try
            {
                ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
                configuracaoDTO.TipoConexao = tipoBanco;
                configuracaoDTO.TipoBanco = 2;

                List<ParamDTO> paramsDTO = new List<ParamDTO>();

                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                // The boolean is passed as the value of the active flag parameter as it is.
                paramsDTO.Add(new ParamDTO { NomeParametro = "@FlagAtivoCondPgto", ValorParametro = somenteAtivos });

                CondicaoPagamentoBLL condicaoPagamentoBLL = new CondicaoPagamentoBLL();
                List<CondicaoPagamentoDTO> condicaoPagamentoDTOs = condicaoPagamentoBLL.RetornarCondicoesPagamento(paramsDTO, configuracaoDTO);

                return condicaoPagamentoDTOs;
            }
            catch (Exception)
            {
            }

            // This return is reached only when the try block threw.
            return new List<CondicaoPagamentoDTO>();
        }

        /// <summary>
        /// A codCli of zero returns all clients of the company, and any other value returns one
        /// client. A codFunc of zero means no seller filter.
        /// </summary>
        [WebMethod(Description = "Retorna os clientes")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<ClienteDTO> RetornarClientes(int codCli, int codEmpr, int tipoBanco, int somenteAtivo, int codFunc)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            // @CodCli is added only for a single-client lookup, so the full listing never receives
            // it.
            if (codCli != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
            }

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            paramsDTO.Add(new ParamDTO { NomeParametro = "@FlagAtivoCli", ValorParametro = somenteAtivo });

            // TemParametroVendedor tells the business layer whether @CodVend is in the list. For
            // example, codFunc 15 adds @CodVend = 15 with the flag true, while codFunc 0 adds
            // nothing and sets the flag false.
            if (codFunc != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodVend", ValorParametro = codFunc });
                configuracaoDTO.TemParametroVendedor = true;
            }
            else
            {
                configuracaoDTO.TemParametroVendedor = false;
            }

            ClienteBLL clienteBLL = new ClienteBLL();
            List<ClienteDTO> clienteDTOs = new List<ClienteDTO>();

            // The single-client result is wrapped in a list so both modes return the same shape.
            // For example, codCli 42 yields a list of exactly one element.
            if (codCli == 0)
            {
                clienteDTOs = clienteBLL.RetornarTodosClientes(paramsDTO, configuracaoDTO);
            }
            else
            {
                clienteDTOs.Add(clienteBLL.RetornarCliente(paramsDTO, configuracaoDTO));
            }


            return clienteDTOs;
        }

        [WebMethod(Description = "Retornar as transportadoras por empresa")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<TransportadoraDTO> RetornarTransportadoras(int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            TransportadoraBLL transportadoraBLL = new TransportadoraBLL();
            List<TransportadoraDTO> transportadoraDTOs = transportadoraBLL.RetornarTransportadora(paramsDTO, configuracaoDTO);

            return transportadoraDTOs;
        }

        /// <summary>
        /// Returns product categories of a company, optionally narrowed by client.
        /// TemParametroCliente is set only when codCli is not zero; otherwise it keeps whatever
        /// default ConfiguracaoDTO gives it.
        /// </summary>
        [WebMethod(Description = "Retornar as categoria dos produtos por empresa")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<CategoriaProdutoDTO> RetornarCategoriasProdutos(int codEmpr, int tipoBanco, int codCli)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            if (codCli != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
                configuracaoDTO.TemParametroCliente = true;
            }

            CategoriaProdutoBLL categoriaProdutoBLL = new CategoriaProdutoBLL();
            List<CategoriaProdutoDTO> categoriaProdutoDTOs = categoriaProdutoBLL.RetornarCategoriaProdutos(paramsDTO, configuracaoDTO);
            return categoriaProdutoDTOs;
        }

        /// <summary>
        /// Every nonzero filter becomes a parameter, and the combination of codProd, codEmpr and
        /// codCategoria decides between a single-product lookup, a product listing or no query at
        /// all.
        /// </summary>
        [WebMethod(Description = "Retornar os produtos")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<ProdutoDTO> RetornarProdutos(int codCategoria, int codProd, int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            // Zero stands for no filter, so @CodProd and @CodCatProd are only sent when set.
            if (codProd != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
            }

            if (codCategoria != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCatProd", ValorParametro = codCategoria });
            }

            ProdutoBLL produtoBLL = new ProdutoBLL();
            List<ProdutoDTO> produtoDTOs = new List<ProdutoDTO>();

            // Suppose codProd 10 and codEmpr 1: the single-product lookup runs. If codProd is 0
            // and codCategoria is 3, the listing runs. With codProd 10 but codEmpr 0 and
            // codCategoria 3, the listing runs and still carries @CodProd. When codEmpr and
            // codCategoria are both 0, the empty list is returned without any business call.
            if (codProd != 0 && codEmpr != 0)
            {
                produtoDTOs.Add(produtoBLL.RetornarProduto(paramsDTO, configuracaoDTO));
            }
            else if (codCategoria != 0 || codEmpr != 0)
            {
                produtoDTOs = produtoBLL.RetornarProdutos(paramsDTO, configuracaoDTO);
            }

            return produtoDTOs;
        }

        [WebMethod(Description = "Retornar os almoxarifados por empresa")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<AlmoxarifadoDTO> RetornarAlmoxarifados(int codEmpr, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            AlmoxarifadoBLL almoxarifadoBLL = new AlmoxarifadoBLL();
            List<AlmoxarifadoDTO> almoxarifadoDTOs = almoxarifadoBLL.RetornarAlmoxarifados(paramsDTO, configuracaoDTO);
            return almoxarifadoDTOs;
        }

        /// <summary>
        /// Inserts a client from a '#'-separated string whose 20 positions map to fixed parameter
        /// names, all passed as strings. It returns "true" on success, or else the text the
        /// business layer left in configuracaoDTO.Erro.
        /// </summary>
        [WebMethod()]
        public string InserirCliente(string dados, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            // Split keeps empty fields, so "A##3" gives "A", "" and "3". A '#' inside a value
            // shifts every later field into the wrong parameter.
            string[] vetorInfo = dados.Split('#');

            List<ParamDTO> paramDTOs = new List<ParamDTO>();

            // The index alone chooses the parameter name. Positions past 19 fall through the
            // switch and are ignored, and a shorter string simply leaves the later parameters out.
            for (int i = 0; i < vetorInfo.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@RazaoCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 1:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@NReduzCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 2:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CodCondPgto", ValorParametro = vetorInfo[i] });
                        break;
                    case 3:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = vetorInfo[i] });
                        break;
                    case 4:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@DDDTel1Cli", ValorParametro = vetorInfo[i] });
                        break;
                    case 5:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@Tel1Cli", ValorParametro = vetorInfo[i] });
                        break;
                    case 6:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CGCCPFCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 7:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@LogrEnd", ValorParametro = vetorInfo[i] });
                        break;
                    case 8:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@NumEnd", ValorParametro = vetorInfo[i] });
                        break;
                    case 9:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@ComplEnd", ValorParametro = vetorInfo[i] });
                        break;
                    case 10:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@BairroEnd", ValorParametro = vetorInfo[i] });
                        break;
                    case 11:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CidadeEnd", ValorParametro = vetorInfo[i] });
                        break;
                    case 12:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CodUF", ValorParametro = vetorInfo[i] });
                        break;
                    case 13:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CEP", ValorParametro = vetorInfo[i] });
                        break;
                    case 14:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = vetorInfo[i] });
                        break;
                    case 15:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@TipoCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 16:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@ObsCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 17:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@IECli", ValorParametro = vetorInfo[i] });
                        break;
                    case 18:
                        paramDTOs.Add(new ParamDTO { NomeParametro = "@EmailNFeCli", ValorParametro = vetorInfo[i] });
                        break;
                    case 19:
                            paramDTOs.Add(new ParamDTO { NomeParametro = "@NumApp", ValorParametro = vetorInfo[i] });
                        break;
                }
            }

            // Added after the loop so they are present however many fields arrived. Every new
            // client is created active, stamped with the server's local time to the second.
            paramDTOs.Add(new ParamDTO { NomeParametro = "@FlagAtivoCli", ValorParametro = 1 });
            paramDTOs.Add(new ParamDTO { NomeParametro = "@DtHrCadCli", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });


            ClienteBLL clienteBLL = new ClienteBLL();
            // The success string is the literal "true". On failure the caller receives the error
            // text instead, which may be any string the business layer set.
            return clienteBLL.InserirCliente(paramDTOs, configuracaoDTO) ? "true" : configuracaoDTO.Erro;
        }

        /// <summary>
        /// Inserts a sales order from 12 '#'-separated positions, and additionally places codEmpr
        /// in the configuration for the business layer. Any exception, including a failed
        /// conversion of a date or amount, makes the method return 0.
        /// </summary>
        [WebMethod()]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public int InserirPedidoVenda(string dados, int codEmpr, int tipoBanco)
        {
            try
            {
                ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
                configuracaoDTO.TipoConexao = tipoBanco;
                configuracaoDTO.TipoBanco = 2;
                configuracaoDTO.CodEmpr = codEmpr;

                List<ParamDTO> paramsDTO = new List<ParamDTO>();

                string[] vetorInfo = dados.Split('#');

                for (int i = 0; i < vetorInfo.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@NumPedApp", ValorParametro = vetorInfo[i] });
                            break;
                        case 1:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = vetorInfo[i] });
                            break;
                        case 2:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCondPgto", ValorParametro = vetorInfo[i] });
                            break;
                        case 3:
                            // Convert.ToDateTime parses with the server thread's current culture,
                            // then the value is rewritten as yyyy-MM-dd, dropping the time. Text
                            // that cannot be parsed throws and ends in the 0 return.
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@DtHrEntregPed", ValorParametro = Convert.ToDateTime(vetorInfo[i]).ToString("yyyy-MM-dd") });
                            break;
                        case 4:
                            // Position 4 fills two parameters with the same value, making the
                            // seller also the employee recorded as registering the order.
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = vetorInfo[i] });
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodFuncCadPed", ValorParametro = vetorInfo[i] });
                            break;
                        case 5:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@SubTotalPed", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 6:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@TotalPed", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 7:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@VFretPed", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 8:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@ValOutrasDesp", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 9:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodTransp", ValorParametro = vetorInfo[i] });
                            break;
                        case 10:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@ObsInterna", ValorParametro = vetorInfo[i] });
                            break;
                        case 11:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = vetorInfo[i] });
                            break;
                    }
                }

                PedidoVendaBLL pedidoVendaBLL = new PedidoVendaBLL();

                // These fixed values are added after the parsed fields. @CodEmpr comes from the
                // argument, not from the data string. The status starts at 1, and both the
                // registration and update stamps carry only the date.
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodStatus", ValorParametro = 1 });
                paramsDTO.Add(new ParamDTO { NomeParametro = "@DtHrCadPed", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd") });
                paramsDTO.Add(new ParamDTO { NomeParametro = "@DtHrAtualizaPed", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd") });

                // Whatever integer the business layer returns is passed on; this method also uses
                // 0 for any exception.
                return pedidoVendaBLL.InserirPedidoVenda(paramsDTO, configuracaoDTO);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts one order item from 9 '#'-separated positions. Product code and quantity are
        /// also copied into a PedidoVendaItemDTO attached to the configuration, so the business
        /// layer gets them typed as well as in the parameter list.
        /// </summary>
        [WebMethod()]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string InserirPedidoVendaItem(string dados, int codEmpr, int tipoBanco)
        {
            try
            {
                ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
                configuracaoDTO.TipoConexao = tipoBanco;
                configuracaoDTO.TipoBanco = 2;
                configuracaoDTO.CodEmpr = codEmpr;

                PedidoVendaItemDTO pedidoVendaItemDTO = new PedidoVendaItemDTO();

                List<ParamDTO> paramsDTO = new List<ParamDTO>();

                string[] vetorInfo = dados.Split('#');

                for (int i = 0; i < vetorInfo.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            // Parsed once and reused, so the parameter and the DTO hold the same
                            // integer; a non-numeric code throws and yields "false".
                            int codProd = Convert.ToInt32(vetorInfo[i]);
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
                            pedidoVendaItemDTO.CodProd = codProd;
                            break;
                        case 1:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodPed", ValorParametro = vetorInfo[i] });
                            break;
                        case 2:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodAlmSaida", ValorParametro = vetorInfo[i] });
                            break;
                        case 3:
                            // The same parsed quantity feeds both the parameter and the DTO,
                            // following the server culture for the decimal separator.
                            double quantidadeItem = Convert.ToDouble(vetorInfo[i]);
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@QtdItem", ValorParametro = quantidadeItem });
                            pedidoVendaItemDTO.QtdItem = quantidadeItem;
                            break;
                        case 4:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@PrecoItem", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        // Position 5 supplies both the subtotal and the total with the same
                        // converted value.
                        case 5:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@SubTotalItem", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@TotalItem", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        // Positions 6 to 8 are each converted to double before being sent, so a
                        // value there that is not numeric also ends in "false".
                        case 6:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@NumPedApp", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 7:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@Imei", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                        case 8:
                            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = Convert.ToDouble(vetorInfo[i]) });
                            break;
                    }
                }

                // The update stamp includes the time to the second and is always added, whatever
                // the length of the data.
                paramsDTO.Add(new ParamDTO { NomeParametro = "DtHrAtualizaItem", ValorParametro = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });

                // Attached after the loop, so any of CodProd or QtdItem whose position was missing
                // keeps the DTO's default value.
                configuracaoDTO.PedidoVendaItem = pedidoVendaItemDTO;

                PedidoVendaItemBLL pedidoVendaItemBLL = new PedidoVendaItemBLL();

               
                    // The business layer's boolean is turned into the strings "true" or "false".
                    return pedidoVendaItemBLL.InserirPedidoVendaItem(paramsDTO, configuracaoDTO) ? "true" : "false";
               
              
            }
            catch 
            {
                // An exception anywhere above gives the same "false" as a failed insert, so the
                // two cannot be told apart by the caller.
                return "false";
            }
        }

        /// <summary>
        /// Returns price list entries for a company, narrowed by client and product when these are
        /// nonzero. Each optional filter sets its own Tem flag on the configuration alongside its
        /// parameter.
        /// </summary>
        [WebMethod()]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<TabelaPrecoDTO> RetornarListaPreco(int codCli, int codEmpr, int codProd, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            if (codCli != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodCli", ValorParametro = codCli });
                configuracaoDTO.TemParametroCliente = true;
            }

            if (codProd != 0)
            {
                paramsDTO.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
                configuracaoDTO.TemParametroProduto = true;
            }

            TabelaPrecoBLL tabelaPrecoBLL = new TabelaPrecoBLL();
           return tabelaPrecoBLL.RetornarListaPreco(paramsDTO, configuracaoDTO);
        }
        [WebMethod()]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<EstoqueDTO> RetornarEstoqueSaldoProdutos(int codEmpr, int codProd, int flagStatus, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;
            configuracaoDTO.CodEmpr = codEmpr;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });

            ProdutoDTO produtoDTO = new ProdutoDTO();
            produtoDTO.CodProd = codProd;

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodProd", ValorParametro = codProd });
            configuracaoDTO.FlagEstoqueStatus = flagStatus;
            configuracaoDTO.Produto = produtoDTO;
           

            EstoqueBLL estoqueBLL = new EstoqueBLL();
            return estoqueBLL.RetornarDadosEstoqueProduto(paramsDTO, configuracaoDTO);
        }

        /// <summary>
        /// Lists sales orders of one company for one seller. Both values are always sent as
        /// parameters, even when zero, and the company is also placed in the configuration.
        /// </summary>
        [WebMethod()]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public List<PedidoVendaDTO> ListarPedidoVenda(int codEmpr, int codVend1, int tipoBanco)
        {
            ConfiguracaoDTO configuracaoDTO = new ConfiguracaoDTO();
            configuracaoDTO.TipoConexao = tipoBanco;
            configuracaoDTO.TipoBanco = 2;
            configuracaoDTO.CodEmpr = codEmpr;

            List<ParamDTO> paramsDTO = new List<ParamDTO>();

            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodEmpr", ValorParametro = codEmpr });
            paramsDTO.Add(new ParamDTO { NomeParametro = "@CodVend1", ValorParametro = codVend1 });

            PedidoVendaBLL pedidoVendaBLL = new PedidoVendaBLL();

            return pedidoVendaBLL.ListarPedidoVenda(paramsDTO, configuracaoDTO);
        }
    }
}
