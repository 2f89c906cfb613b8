/*
 * A plain holder of a TITULO string, a TOTAL flag and an integer RETURN.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class RESAREAS_RET
    {
        /// <summary>
        /// TITULO starts as an empty string rather than null.
        /// </summary>
        public string TITULO = "";
        public bool TOTAL;
        public int RETURN;
    }
}
