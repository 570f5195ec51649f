/*
 * Row shape for the SELECT * in UsuarioDAO.ValidarLoginPorTelefone; Conexao fills the properties
 * whose names match columns.
 */
using System;

namespace DTO.SIGEE
{
    public class UsuarioDTO
    {
        public int CodUsu { get; set; }
        public int CodEmpr { get; set; }
        public int CodFunc { get; set; }
        public string NomeUsu { get; set; }
        public string Tel1Func { get; set; }
        /// <summary>
        /// Coordinates and battery are doubles, converted by Convert.ChangeType from the column
        /// values.
        /// </summary>
        public double LatitudeEnd { get; set; }
        public double LongitudeEnd { get; set; }
        public DateTime DtHrUltimaAtualizacao { get; set; }
        public double PorcentagemBateria { get; set; }
    }
}
