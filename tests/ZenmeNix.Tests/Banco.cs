using MySqlConnector;
using System;
using System.Configuration;

namespace ZenmeNix.Tests
{
    /// <summary>
    /// Test helper that runs raw SQL against a configured MySQL database and hands out random
    /// company codes, so each test's rows stay apart.
    /// </summary>
    public static class Banco
    {
        private static readonly Random aleatorio = new Random();

        public static int NovaEmpresa()
        {
            // Random is not safe to use from several threads at once. The lock covers test classes
            // that xUnit runs in parallel.
            lock (aleatorio)
            {
                // Codes range from 1000 up to int.MaxValue minus 1, since the upper bound is
                // exclusive.
                return aleatorio.Next(1000, int.MaxValue);
            }
        }

        public static object Executar(string comando, string conexao = "Banco1_1")
        {
            using (MySqlConnection banco = new MySqlConnection(ConfigurationManager.ConnectionStrings[conexao].ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(comando + "; SELECT LAST_INSERT_ID()", banco))
            {
                banco.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
