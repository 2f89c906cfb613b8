/*
 * A plain holder of a single integer field, RETURN, which starts at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class HELP_RET
    {
        public int RETURN;
    }
}
