/*
 * A plain holder of a double WIDTH and an integer RETURN, both starting at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class GOCVX_RET
    {
        public double WIDTH;
        public int RETURN;
    }
}
