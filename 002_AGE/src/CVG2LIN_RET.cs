/*
 * A plain holder of two integers, METODO and RETURN, both starting at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class CVG2LIN_RET
    {
        public int METODO;
        public int RETURN;
    }
}
