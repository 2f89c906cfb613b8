// Ignore Spelling: Ajusta ajustar necessario populada Propriedades propriedades atributos fone

namespace AGE
{
    using Microsoft.Win32;
    using NetTopologySuite.Geometries;
    using OSGeo.OGR;
    using OSGeo.OSR;
    using System.Windows;
    using System.Windows.Controls;

    public static partial class AGENGINE
    {
    }
} 
