namespace Comandos.My
{
    /// <summary>
    /// The VB project's My.Computer: its file system.
    /// </summary>
    internal static class MyProject
    {
        internal static Microsoft.VisualBasic.Devices.ServerComputer Computer { get; } = new Microsoft.VisualBasic.Devices.ServerComputer();
    }
}

namespace Comandos.My.Resources
{
    /// <summary>
    /// The Idioma resources (Comandos.Idioma, src/Idioma.resx), read through Comandos.TXT.
    /// </summary>
    internal class Idioma
    {
    }
}
