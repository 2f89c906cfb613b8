/*
 * Holds two flags, ENDPS and CROSS, and three doubles, plus an integer RETURN; every field starts
 * at zero or false.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class XJOIN_RET
    {
        public bool ENDPS;
        public bool CROSS;
        public double E_ANG;
        public double E_DIS;
        public double C_DIS;
        public int RETURN;
    }
}
