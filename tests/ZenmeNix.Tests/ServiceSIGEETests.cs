/*
 * Integration tests for the task-management service, run against the "Banco3_1" database. As in
 * the other test class, each test gets a random company code, and rows are seeded or checked with
 * raw SQL through Banco. Most service calls report their outcome as the strings "true" or "false"
 * or as a code in text form.
 */
using System;
using System.Linq;
using Xunit;

namespace ZenmeNix.Tests
{
    public class ServiceSIGEETests
    {
        private readonly ServiceSIGEE_Producao servico = new ServiceSIGEE_Producao();
        private readonly int empr = Banco.NovaEmpresa();

        private object Consultar(string comando)
        {
            return Banco.Executar(comando, "Banco3_1");
        }

        [Fact]
        public void InserirListarEAtualizarTarefa()
        {
            // The service returns the new task code as a string, so it is compared with the listed
            // code converted to text.
            string codTarefa = servico.InserirTarefa(0, "Visita", 5, 0, "Manutencao", "obs", 7, empr, "2026-12-01 08:00:00");
            Assert.Equal(codTarefa, servico.ListarTarefa(empr, 7, 0).Single().CodTarefa.ToString());

            int cod = Convert.ToInt32(codTarefa);
            // An attachment that is not Base64 makes the whole update fail. The task then stays
            // unfinished, with its flag still 0.
            Assert.Equal("false", servico.AtualizarDadosTarefa("2026-12-01 09:00:00", "2026-12-01 10:00:00", 1, empr, cod, 7, "1", "2", "3", "4", 12, "nao e base64", "Feita", "ok"));
            Assert.Equal(0, servico.ListarTarefa(empr, 0, cod).Single().FlagFinalizadaTarefa);

            // With a valid attachment the task is finished. The description is stored trimmed, and
            // the second time becomes the check-out. The attachment bytes are saved under the task
            // code.
            Assert.Equal("true", servico.AtualizarDadosTarefa("2026-12-01 09:00:00", "2026-12-01 10:00:00", 1, empr, cod, 7, "1", "2", "3", "4", 12, "AQID", " Feita ", "ok"));
            var tarefa = servico.ListarTarefa(empr, 0, cod).Single();
            Assert.Equal(new object[] { 1, "Feita", 12.0, new DateTime(2026, 12, 1, 10, 0, 0) }, new object[] { tarefa.FlagFinalizadaTarefa, tarefa.DescricaoTarefa, tarefa.Distancia, tarefa.DtHrCheckOut });
            Assert.Equal(new byte[] { 1, 2, 3 }, Consultar($"SELECT DocBin FROM AnexoTarefa WHERE CodTarefa = {cod}"));
        }

        [Fact]
        public void InserirDespesaEVerificarKmDoDia()
        {
            // "0" means no mileage expense on that day yet.
            Assert.Equal("0", servico.VerificarDespesaKm(empr, "2026-12-02"));
            // The 300-character description makes the insert fail.
            Assert.Equal("false", servico.InserirDespesa(8, empr, new string('x', 300), 50, empr, "2026-12-02 11:00:00", "AQID", 42));

            Assert.Equal("true", servico.InserirDespesa(8, empr, "km", 50, empr, "2026-12-02 11:00:00", "AQID", 42));
            // After the insert that day reports 42, while the next day still reports "0".
            Assert.Equal("42", servico.VerificarDespesaKm(empr, "2026-12-02"));
            Assert.Equal("0", servico.VerificarDespesaKm(empr, "2026-12-03"));

            // The reimbursement is found through the company code, which the insert also received
            // as its fifth argument. Its attachment is stored under CodReembolso.
            int codReembolso = servico.ListarReembolso(empr, empr, 0).Single().CodReembolsoDespesa;
            Assert.Equal(50, servico.ListarReembolso(empr, 0, codReembolso).Single().ValorDespesa);
            Assert.Equal(new byte[] { 1, 2, 3 }, Consultar($"SELECT DocBin FROM AnexoTarefa WHERE CodReembolso = {codReembolso}"));
        }

        [Fact]
        public void InserirEListarTiposDeClienteEDespesa()
        {
            Assert.Equal("true", servico.InserirTipoCliente(0, "Varejo", 1, empr));
            Assert.Equal("true", servico.InserirTipoCliente(0, "Atacado", 0, empr));
            // This type belongs to the next company code, so the listings below must not include
            // it.
            Assert.Equal("true", servico.InserirTipoCliente(0, "Outra", 1, empr + 1));
            Assert.Equal("true", servico.InserirTipoDespesa(0, "Km", 1, empr));

            Assert.Equal("Varejo", servico.ListarTipoCliente(empr, 1).Single().NomeTipoCliente);
            // A second argument of 0 includes the inactive Atacado type, while 1 returns only
            // Varejo.
            Assert.Equal(new[] { "Varejo", "Atacado" }, servico.ListarTipoCliente(empr, 0).Select(t => t.NomeTipoCliente));
            Assert.Equal("Km", servico.ListarTipoDespesa(empr).Single().NomeDespesa);
        }

        [Fact]
        public void ValidarUsuarioPeloTelefoneEAtualizarPosicao()
        {
            int codUsu = Convert.ToInt32(Consultar($"INSERT INTO Usuario (CodEmpr, NomeUsu, Tel1Func) VALUES ({empr}, 'Joao', 't{empr}')"));

            Assert.Equal("true", servico.AtualizarLatitudeLongitude(empr, codUsu, -23.5, -46.25, 80));
            // A company code that does not match the user makes the position update return
            // "false".
            Assert.Equal("false", servico.AtualizarLatitudeLongitude(empr + 1, codUsu, 1, 1, 1));

            var usuario = servico.ValidarUsuarioPeloTelefone("t" + empr);
            Assert.Equal(new object[] { codUsu, -23.5, -46.25, 80.0 }, new object[] { usuario.CodUsu, usuario.LatitudeEnd, usuario.LongitudeEnd, usuario.PorcentagemBateria });
            // An unknown phone yields a user with CodUsu 0.
            Assert.Equal(0, servico.ValidarUsuarioPeloTelefone("x" + empr).CodUsu);
        }

        [Fact]
        public void InserirERetornarHistoricoLocalizacao()
        {
            Assert.Equal("true", servico.InserirHistoricoLocalizacao("-23", "-46", "50", empr, 1, "Rua A"));
            Assert.Equal("true", servico.InserirHistoricoLocalizacao("-22", "-45", "40", empr, 2, "Rua B"));

            // A code of 0 returns both history rows, and code 2 returns only Rua B.
            Assert.Equal(2, servico.RetornarHistoricoLocalizacao(empr, 0).Count);
            Assert.Equal("Rua B", servico.RetornarHistoricoLocalizacao(empr, 2).Single().Endereco);
        }

        [Fact]
        public void InserirEditarERetornarClientes()
        {
            string codCli = servico.InserirCliente("123", "ie", "Oficina", "Of", "119", "01000", "Rua", "5", "", "Centro", "Cidade", "SP", "", 1, empr, "-23", "-46", 7);
            // The new customer code comes back as text and is found by listing seller 7.
            Assert.Equal(codCli, servico.RetornarClientes(empr, 0, 7).Single().CodCli.ToString());

            int cod = Convert.ToInt32(codCli);
            Assert.Equal("true", servico.EditarCliente("123", "ie", "Oficina Nova", "Of", "119", "01000", "Rua", "5", "", "Centro", "Cidade", "SP", "", 1, empr, "-23", "-46", 7, cod));
            Assert.Equal("Oficina Nova", servico.RetornarClientes(empr, cod, 0).Single().RazaoCli);
            // After the edit the customer belongs to seller 7, so filtering by seller 8 returns an
            // empty list.
            Assert.Empty(servico.RetornarClientes(empr, cod, 8));
        }

        [Fact]
        public void InserirTrajeto()
        {
            // The trip row is keyed by the first argument, which here is the company code, and its
            // Km is the last argument, 7.
            Assert.Equal("true", servico.InserirTrajeto(empr, "Rua A", "Rua B", "1", "2", "3", "4", 7));
            Assert.Equal(7.0, Consultar($"SELECT Km FROM TarefaTrajeto WHERE CodTarefa = {empr}"));
        }
    }
}
