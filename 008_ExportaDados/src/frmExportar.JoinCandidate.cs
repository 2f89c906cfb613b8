/*
 * Holds one feature together with a distance, two integer positions and, optionally, two
 * coordinates; the class only stores values passed to its constructors and has no logic of its
 * own.
 */
namespace ExportaDados
{
    using DotSpatial.Data;
    using DotSpatial.Topology;
    using System.Windows.Forms;

    public partial class frmExportar : Form
    {
        private class JoinCandidate
        {
            public Feature objeto;
            public double distancia;
            public int posicao;
            public int posicao2;
            public Coordinate P1;
            public Coordinate P2;
            // Constructor
            public JoinCandidate(Feature feat, double distance, int pos, int pos2)
            {
                // This constructor leaves P1 and P2 at their defaults, so code reading them must
                // allow for candidates built this way.
                this.objeto = feat;
                this.distancia = distance;
                this.posicao = pos;
                this.posicao2 = pos2;
            }

            // Constructor
            public JoinCandidate(Feature feat, double distance, int pos, int pos2, Coordinate p1, Coordinate p2)
            {
                // Values are stored as given, without checks, so a negative or NaN distance is
                // accepted.
                this.objeto = feat;
                this.distancia = distance;
                this.posicao = pos;
                this.posicao2 = pos2;
                this.P1 = p1;
                this.P2 = p2;
            }
        }
    }
}
