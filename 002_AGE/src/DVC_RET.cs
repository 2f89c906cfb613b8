/*
 * A plain field holder: MANUAL starts false, AREALVO starts at 10 and RETURN at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class DVC_RET
    {
        public bool MANUAL;
        public double AREALVO = 10;
        public int RETURN;
    }
}
