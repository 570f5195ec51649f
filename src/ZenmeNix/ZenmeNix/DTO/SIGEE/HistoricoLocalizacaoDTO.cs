/*
 * Row shape for the SELECT * in HistoricoLocalizacaoBLL; Conexao skips columns without a
 * same-named property.
 */
using System;

namespace DTO.SIGEE
{
    public class HistoricoLocalizacaoDTO
    {
        public int CodHistoricoLocalizacao { get; set; }
        public int CodEmpr { get; set; }
        public int CodUsu { get; set; }
        /// <summary>
        /// Latitude, Longitude and Bateria are held as text, not numbers.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Bateria { get; set; }
        public DateTime DtHrHistorico { get; set; }
        public string Endereco { get; set; }
    }
}
