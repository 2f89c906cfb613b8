/*
 * A plain field holder with preset defaults: CRITERIO is "S", MAXDIS is 1000 and MINANG is 30.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class LIGAPTS_RET
    {
        public string CRITERIO = "S";
        public double MAXDIS = 1000;
        public double MINANG = 30;
        /// <summary>
        /// Both flags and RETURN start false or zero.
        /// </summary>
        public bool DESLINHA;
        public bool DESCOTA;
        public int RETURN;
    }
}
