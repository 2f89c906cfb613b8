// Stand-in for the AutoCAD API (Autodesk.AutoCAD.GraphicsInterface): the font description of text styles.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public struct FontDescriptor
    {
        public FontDescriptor(string typeface, bool bold, bool italic, int characterSet, int pitchAndFamily) { TypeFace = typeface; Bold = bold; Italic = italic; CharacterSet = characterSet; PitchAndFamily = pitchAndFamily; }
        public string TypeFace { get; }
        public bool Bold { get; }
        public bool Italic { get; }
        public int CharacterSet { get; }
        public int PitchAndFamily { get; }
    }
}
