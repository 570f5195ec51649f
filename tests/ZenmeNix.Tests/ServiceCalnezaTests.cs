/*
 * Integration tests that call the production service against a live MySQL database. Each test
 * seeds rows with raw SQL through Banco and checks the results through the service or through
 * direct queries. No test deletes rows. Instead, every row carries a random company code, which
 * keeps one test's data out of another's assertions. The trailing argument 1 passed to the service
 * calls is kept the same throughout.
 */
using System;
using System.Linq;
using Xunit;

namespace ZenmeNix.Tests
{
    public class ServiceCalnezaTests
    {
        private readonly ServiceCalneza_Producao servico = new ServiceCalneza_Producao();
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own company code.
        /// </summary>
        private readonly int empr = Banco.NovaEmpresa();

        private int Inserir(string comando)
        {
            // Returns the new row's id. For a multi-row insert, MySQL reports the id of the first
            // row.
            return Convert.ToInt32(Banco.Executar(comando));
        }

        [Fact]
        public void ValidarUsuario_GravaImeiSoComSenhaCerta()
        {
            // Both the user name and the IMEI are made unique per company, so the lookups below
            // match only this row.
            int codFunc = Inserir($"INSERT INTO Funcionario (CodEmpr, NomeFunc, Usuario, Senha, Imei) VALUES ({empr}, 'Ana', 'u{empr}', 's', 'antigo')");

            // A wrong password must yield CodFunc 0 and leave the stored IMEI untouched.
            Assert.Equal(0, servico.ValidarUsuario("u" + empr, "errada", "novo", 1).CodFunc);
            Assert.Equal("antigo", Banco.Executar($"SELECT Imei FROM Funcionario WHERE CodFunc = {codFunc}"));

            // A correct password returns the employee and replaces the stored IMEI with the one
            // passed in.
            var login = servico.ValidarUsuario("u" + empr, "s", "novo", 1);
            Assert.Equal(new object[] { codFunc, empr, "Ana" }, new object[] { login.CodFunc, login.CodEmpr, login.NomeFunc });
            Assert.Equal("novo", Banco.Executar($"SELECT Imei FROM Funcionario WHERE CodFunc = {codFunc}"));
        }

        [Fact]
        public void ValidarUsuarioPeloImei()
        {
            // This employee has no user name or password, so only the IMEI lookup can find it.
            int codFunc = Inserir($"INSERT INTO Funcionario (CodEmpr, NomeFunc, Imei) VALUES ({empr}, 'Bia', 'imei{empr}')");

            Assert.Equal(codFunc, servico.ValidarUsuarioPeloImei("imei" + empr, 1).CodFunc);
            Assert.Equal(0, servico.ValidarUsuarioPeloImei("outro" + empr, 1).CodFunc);
        }

        [Fact]
        public void RetornarCondicoesPagamento_SomenteAtivos()
        {
            // One active and one inactive payment term: true keeps only the active one, and false
            // returns both.
            Inserir($"INSERT INTO CondicaoPagamento (CodEmpr, DescCondPgto, FlagAtivoCondPgto) VALUES ({empr}, '30 dias', 1), ({empr}, 'Antiga', 0)");

            Assert.Equal("30 dias", servico.RetornarCondicoesPagamento(empr, true, 1).Single().DescCondPgto);
            Assert.Equal(2, servico.RetornarCondicoesPagamento(empr, false, 1).Count);
        }

        [Fact]
        public void RetornarClientes_FiltraAtivosVendedorECliente()
        {
            // Loja A is active with seller 7, and Loja B is inactive with seller 8.
            int codCli = Inserir($"INSERT INTO Cliente (CodEmpr, RazaoCli, CodVend1, FlagAtivoCli) VALUES ({empr}, 'Loja A', 7, 1)");
            Inserir($"INSERT INTO Cliente (CodEmpr, RazaoCli, CodVend1, FlagAtivoCli) VALUES ({empr}, 'Loja B', 8, 0)");

            // With the fourth argument 1 only active customers come back, and with 0 both do. A
            // seller of 8 narrows the result to Loja B.
            Assert.Equal("Loja A", servico.RetornarClientes(0, empr, 1, 1, 0).Single().RazaoCli);
            Assert.Equal(2, servico.RetornarClientes(0, empr, 1, 0, 0).Count);
            Assert.Equal("Loja B", servico.RetornarClientes(0, empr, 1, 0, 8).Single().RazaoCli);
            Assert.Equal("Loja A", servico.RetornarClientes(codCli, empr, 1, 0, 0).Single().RazaoCli);
            // Customer A does not belong to seller 8, and the expected result is a single row with
            // CodCli 0 rather than an empty list.
            Assert.Equal(0, servico.RetornarClientes(codCli, empr, 1, 0, 8).Single().CodCli);
        }

        [Fact]
        public void RetornarTransportadorasEAlmoxarifados()
        {
            Inserir($"INSERT INTO Transportadora (CodEmpr, NomeTransp) VALUES ({empr}, 'Rapida')");
            Inserir($"INSERT INTO Almoxarifado (CodEmpr, DescAlm) VALUES ({empr}, 'Central')");

            Assert.Equal("Rapida", servico.RetornarTransportadoras(empr, 1).Single().NomeTransp);
            Assert.Equal("Central", servico.RetornarAlmoxarifados(empr, 1).Single().DescAlm);
        }

        [Fact]
        public void RetornarCategoriasEProdutos()
        {
            // Only product Azul, in category Tintas, has a price for customer 5. That is why a
            // customer code of 5 narrows the categories to one.
            int cat1 = Inserir($"INSERT INTO CategoriaProduto (CodEmpr, DescCatProd) VALUES ({empr}, 'Tintas')");
            int cat2 = Inserir($"INSERT INTO CategoriaProduto (CodEmpr, DescCatProd) VALUES ({empr}, 'Pinceis')");
            int prod1 = Inserir($"INSERT INTO Produto (CodEmpr, CodCatProd, DescProd) VALUES ({empr}, {cat1}, 'Azul')");
            Inserir($"INSERT INTO Produto (CodEmpr, CodCatProd, DescProd) VALUES ({empr}, {cat2}, 'Trincha')");
            Inserir($"INSERT INTO TabelaPreco (CodEmpr, CodCli, CodProd, PrecoProd) VALUES ({empr}, 5, {prod1}, 9.5)");

            Assert.Equal(2, servico.RetornarCategoriasProdutos(empr, 1, 0).Count);
            Assert.Equal("Tintas", servico.RetornarCategoriasProdutos(empr, 1, 5).Single().DescCatProd);
            Assert.Equal(2, servico.RetornarProdutos(0, 0, empr, 1).Count);
            Assert.Equal("Trincha", servico.RetornarProdutos(cat2, 0, empr, 1).Single().DescProd);
            Assert.Equal("Azul", servico.RetornarProdutos(0, prod1, empr, 1).Single().DescProd);
            // Product Azul is not in category cat2, so the combination yields one blank product
            // with CodProd 0.
            Assert.Equal(0, servico.RetornarProdutos(cat2, prod1, empr, 1).Single().CodProd);
        }

        [Fact]
        public void RetornarListaPreco_FiltraClienteEProduto()
        {
            // Customer 1 has two prices, product 10 has two, and customer 2 with product 10 has
            // exactly one, priced 4.
            Inserir($"INSERT INTO TabelaPreco (CodEmpr, CodCli, CodProd, PrecoProd) VALUES ({empr}, 1, 10, 2.5), ({empr}, 1, 11, 3), ({empr}, 2, 10, 4)");

            Assert.Equal(3, servico.RetornarListaPreco(0, empr, 0, 1).Count);
            Assert.Equal(2, servico.RetornarListaPreco(1, empr, 0, 1).Count);
            Assert.Equal(2, servico.RetornarListaPreco(0, empr, 10, 1).Count);
            Assert.Equal(4, servico.RetornarListaPreco(2, empr, 10, 1).Single().PrecoProd);
        }

        [Fact]
        public void RetornarEstoqueSaldoProdutos_FiltraProdutoESaldo()
        {
            // Product 1 has a zero balance and product 2 has 5.5.
            Inserir($"INSERT INTO Estoque (CodEmpr, CodProd, SaldoEstoque) VALUES ({empr}, 1, 0), ({empr}, 2, 5.5)");

            Assert.Equal(2, servico.RetornarEstoqueSaldoProdutos(empr, 0, 0, 1).Count);
            // A third argument of 1 drops the zero balance, which also explains why product 1 with
            // that filter comes back empty.
            Assert.Equal(5.5, servico.RetornarEstoqueSaldoProdutos(empr, 0, 1, 1).Single().SaldoEstoque);
            Assert.Equal(1, servico.RetornarEstoqueSaldoProdutos(empr, 1, 0, 1).Single().CodProd);
            Assert.Empty(servico.RetornarEstoqueSaldoProdutos(empr, 1, 1, 1));
        }

        [Fact]
        public void InserirCliente_GravaOuDevolveErroDoBanco()
        {
            // The customer is sent as one "#"-separated record. Listing by seller 9 finds it and
            // shows the city from the record.
            Assert.Equal("true", servico.InserirCliente($"Loja C#C#1#9#11#5555#123#Rua A#10#sala 2#Centro#Cidade#SP#01000#{empr}#J#obs#ie#a@b.c#3", 1));
            Assert.Equal("Cidade", servico.RetornarClientes(0, empr, 1, 1, 9).Single().CidadeEnd);

            // A non-numeric value where a number is expected makes the service return the database
            // error text naming CodCondPgto instead of "true", and no second customer is stored.
            Assert.Contains("CodCondPgto", servico.InserirCliente($"Loja D#D#x#9#11#5555#123#Rua#1#-#B#C#SP#0#{empr}", 1));
            Assert.Single(servico.RetornarClientes(0, empr, 1, 0, 0));
        }

        [Fact]
        public void InserirEListarPedidoVenda()
        {
            // A successful order returns a non-zero code. A record with text in a numeric field
            // returns 0.
            int codPed = servico.InserirPedidoVenda("41#5#1#2026-12-20#7#100#111#5#5#2#obs#imei", empr, 1);
            Assert.NotEqual(0, codPed);
            Assert.Equal(0, servico.InserirPedidoVenda("42#nao#1#2026-12-20#7#100#110#5#5#2#obs#imei", empr, 1));

            var pedido = servico.ListarPedidoVenda(empr, 7, 1).Single();
            // The order total read back equals the 111 sent in the record.
            Assert.Equal(new object[] { codPed, 5, 1, 111.0 }, new object[] { pedido.CodPed, pedido.CodCli, pedido.CodStatus, pedido.TotalPed });
            Assert.Empty(servico.ListarPedidoVenda(empr, 8, 1));
        }

        [Fact]
        public void InserirPedidoVendaItem_BaixaEstoque()
        {
            Inserir($"INSERT INTO Estoque (CodEmpr, CodProd, SaldoEstoque) VALUES ({empr}, 3, 10)");

            // The non-numeric quantity makes the insert fail, and the balance stays at 10.
            Assert.Equal("false", servico.InserirPedidoVendaItem("3#1#1#dois#10#20#1#1#7", empr, 1));
            Assert.Equal(10.0, Banco.Executar($"SELECT SaldoEstoque FROM Estoque WHERE CodEmpr = {empr}"));

            // With a quantity of 4 the insert succeeds and the balance drops from 10 to 6.
            Assert.Equal("true", servico.InserirPedidoVendaItem("3#1#1#4#10#40#1#1#7", empr, 1));
            Assert.Equal(6.0, Banco.Executar($"SELECT SaldoEstoque FROM Estoque WHERE CodEmpr = {empr}"));
        }
    }
}
