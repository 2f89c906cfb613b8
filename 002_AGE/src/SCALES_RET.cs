/*
 * A plain holder of a double Scale and an integer RETURN, both starting at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class SCALES_RET
    {
        public double Scale;
        public int RETURN;
    }
}
