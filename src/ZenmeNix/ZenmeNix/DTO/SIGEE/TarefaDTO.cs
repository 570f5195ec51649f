/*
 * Plain holder for a task row: owner and client codes, descriptions, a completion flag,
 * registration, check-in and check-out times with their coordinates, and a distance.
 */
using System;

namespace DTO.SIGEE
{
    public class TarefaDTO
    {
        public int CodTarefa { get; set; }
        public int CodEmpr { get; set; }
        public int CodFunc { get; set; }
        public int CodCli { get; set; }
        public string DescricaoTarefa { get; set; }
        /// <summary>
        /// An int flag, not bool; Conexao converts to whatever type is declared.
        /// </summary>
        public int FlagFinalizadaTarefa { get; set; }
        public DateTime DtHrCadTarefa { get; set; }
        public DateTime DtHrCheckIn { get; set; }
        public DateTime DtHrCheckOut { get; set; }
        public string DescricaoServico { get; set; }
        public string Observacoes { get; set; }
        /// <summary>
        /// Check-in and check-out coordinates are strings, while Distancia is a double.
        /// </summary>
        public string LatitudeCheckIn { get; set; }
        public string LongitudeCheckIn { get; set; }
        public string LatitudeCheckOut { get; set; }
        public string LongitudeCheckOut { get; set; }
        public double Distancia { get; set; }
    }
}
