/*
 * Plain property holder for a client record: identifiers, tax and contact text, address parts, an
 * active flag, registration time and coordinates.
 */
using System;

namespace DTO.SIGEE
{
    public class ClienteDTO
    {
        public int CodCli { get; set; }
        public int CodEmpr { get; set; }
        public int CodFunc { get; set; }
        public string CGCCPFCli { get; set; }
        public string RazaoCli { get; set; }
        public string NReduzCli { get; set; }
        public string IECli { get; set; }
        public string Tel1Cli { get; set; }
        public string LogrEnd { get; set; }
        public string ComplEnd { get; set; }
        public string NumEnd { get; set; }
        public string BairroEnd { get; set; }
        public string CidadeEnd { get; set; }
        public string CodUF { get; set; }
        public string CEP { get; set; }
        /// <summary>
        /// An int flag here, whereas CondicaoPagamentoDTO uses bool; Conexao converts to whichever
        /// type the property declares.
        /// </summary>
        public int FlagAtivoCli { get; set; }
        public DateTime DtHrCadCli { get; set; }
        /// <summary>
        /// Coordinates are kept as strings, unlike the double coordinates of UsuarioDTO.
        /// </summary>
        public string LatitudeEnd { get; set; }
        public string LongitudeEnd { get; set; }
    }
}
