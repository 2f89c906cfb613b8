/*
 * A plain field holder whose fields start preset: IDEANG at 30, TOL at 3, and ISSUES and REFERENCE
 * true.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class CROSSINGANG_RET
    {
        public double IDEANG = 30;
        public double TOL = 3;
        /// <summary>
        /// Both TOL flags start false.
        /// </summary>
        public bool TOLHIG;
        public bool TOLLOW;
        public bool ISSUES = true;
        public bool REFERENCE = true;
        public int RETURN;
    }
}
