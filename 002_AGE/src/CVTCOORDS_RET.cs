/*
 * A plain holder of three integers, the two CSYS values and RETURN, all starting at zero.
 */
using Teltano.Básico.Mensagens.Básico;
using Teltano.Básico.Mensagens.Básico.GUI;

namespace AGE
{
    public class CVTCOORDS_RET
    {
        public int CSYS_ORI;
        public int CSYS_NEW;
        public int RETURN;
    }
}
