// Ignore Spelling: atributos obtida metodo informacoes TEC Adquire informacao Infos nao obtida teltano

namespace AGE
{
    public static partial class AGENGINE
    {
    }
}
