/*
 * A plain field holder with a double MAXD, a flag HOLES and an integer RETURN, all starting at
 * zero or false.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class BOUNDARIES_RET
    {
        public double MAXD;
        public bool HOLES;
        public int RETURN;
    }
}
