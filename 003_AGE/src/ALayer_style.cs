// Ignore Spelling: Ajusta ajustar Metodo metodo distancia necessario Obtem centroide nao sao Angulo angulo

namespace AGE
{
    using Acmgd.GraphicsInterface;
    using Autodesk.AutoCAD.Colors;

    /// <summary>
    /// Represents the style settings for an Editable Layer.
    /// </summary>
    public class ALayer_Style
    {
    }
}
