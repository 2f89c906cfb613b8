/*
 * A plain holder of two doubles, ESP and ANG, plus an integer RETURN.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class FUN_RET
    {
        public double ESP;
        public double ANG;
        public int RETURN;
    }
}
