using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DotSpatial.Projections;
using AGK_Translation_Loader;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.Representation.RepresentationSystem;
using Teltano.Utils;
using Teltano.FieldData;
using Point = Teltano.FieldData.Point;
using PointF = System.Drawing.PointF;

namespace ExportaDados
{
    public partial class frmExportar : Form
    {
        /// <summary>
        /// Adds one type-5 part per headland in fsAuxHeadInt, and all of them share the boundary's
        /// signal type and the given parent and headland lookup IDs. nameID is incremented before
        /// each part, so the first headland gets nameID+1: with nameID 10 and three headlands the
        /// parts get 11, 12 and 13. The increments stay in the local copy, so the caller's value is
        /// unchanged. An empty list adds nothing.
        /// </summary>
        private static void CreateDrivenInteriorHeadlandPart(IBoundary boundary,
            int nameID,
            int parentNameID,
            int headlandLookupID,
            List<Headland> fsAuxHeadInt)
        {
            int type = 5;
            // Read once before the loop, so every part gets the same DomainTag from the boundary's
            // signal type representation.
            var signalType = ((Representation)boundary.SignalType.EnumerationMember).DomainTag;

            foreach (Headland fsHead in fsAuxHeadInt)
            {
                nameID++;
                CreateBoundaryPart(boundary,
                    type,
                    nameID,
                    parentNameID,
                    headlandLookupID,
                    signalType,
                    fsHead.Points);
            }
        }

        /// <summary>
        /// Writes the outer ring as a single type-0 part. It puts 255 in both the parent name ID
        /// and the headland lookup ID, the same values that interior parts use.
        /// </summary>
        private static void CreateExteriorPart(IBoundary boundary, int nameID, List<Point> LPontos)
        {
            var signalType = ((Representation)boundary.SignalType.EnumerationMember).DomainTag;
            CreateBoundaryPart(boundary, 0, nameID, 255, 255, signalType, LPontos);
        }

        /// <summary>
        /// Add interior boundaries and interior boundary attibutes to the boundary
        /// </summary>
        /// <param name="boundary">The boundary to which the interior boundaries and the interior boundary attributes will be added</param>
        /// <param name="factory">The model factory that will be used to create the interior boundary attribite objects</param>
        /// <param name="nameID"> Boundary Name I.D. </param>
        /// <param name="fsAuxIntBound"> Interior Boundaries. </param>
        private static void CreateInteriorPart(IBoundary boundary,RcdModelFactory factory,int nameID, List<Boundary> fsAuxIntBound)
        {
            // Each interior boundary becomes a type-2 part plus a matching attribute, both keyed
            // by the running nameID. Only IDs up to 250 are written. nameID still advances for
            // every boundary, so once it passes 250 each remaining boundary is only counted in
            // QtIntBoundErr. Example: starting at 249 with three interior boundaries, IDs 249 and
            // 250 are exported and the third, 251, increments QtIntBoundErr.
            int type = 2;
            var signalType = ((Representation)boundary.SignalType.EnumerationMember).DomainTag;
            // Reassigned from each boundary's Passable flag before it is used, so this initial
            // value never reaches an attribute.
            bool isPassable = true;
           
            foreach (Boundary interiorBoundary in fsAuxIntBound)
            {
                 if (nameID <= 250 )
                 {
                    CreateBoundaryPart(boundary,
                                     type,
                                     nameID,
                                     255,
                                     255,
                                     signalType,
                                     interiorBoundary.Points);
                    if (!interiorBoundary.Passable)
                    {
                        isPassable = false;
                    }
                    else
                    {
                        isPassable = true;
                    }
                    
                    IBoundaryAttribute interiorAttribute = factory.CreateBoundaryAttribute(false);
                    // The attribute ID has the same value as the NameID column written for the
                    // part just above.
                    interiorAttribute.ID = nameID;
                    // The default name is the translated label followed by the ID, such as the
                    // label plus " 3". A non-empty Name on the source boundary replaces it.
                    string interiorName = I18n.TXT("@JD_EXP_LIMITE_INTERNO") + " " + nameID.ToString();
                    string attributeName = interiorBoundary.Name;
                    if (!string.IsNullOrEmpty(attributeName))
                    {
                        interiorName = attributeName;
                    }
                    interiorAttribute.Name = interiorName; 
                    interiorAttribute.IsDrivenHeadland = false;
                    interiorAttribute.IsPassable = isPassable; 
                    boundary.InteriorBoundaryAttributes.Add(interiorAttribute);
                }
                else
                {
                    // QtIntBoundErr is a static counter shared by all calls. This method only
                    // increments it and never resets it.
                    QtIntBoundErr = QtIntBoundErr + 1;
                }
                nameID++;
            }
        }

        /// <summary>
        /// Creates a new shape with one new part on the boundary's shape layer, sets the five
        /// spatial column values, then appends the points to that part in list order. An empty
        /// coordinate list still creates the shape and the part, only without points.
        /// </summary>
        private static void CreateBoundaryPart(IBoundary boundary, int type, int nameID, int parentNameID, int headlandLookupID, int signalType, IList<Point> coordenadas)
        {
            IPart part = boundary.ShapeLayer.NewShape().NewPart();
            boundary.SpatialColumns[BoundaryColumnType.Type].Value = type;
            boundary.SpatialColumns[BoundaryColumnType.NameID].Value = nameID;
            boundary.SpatialColumns[BoundaryColumnType.ParentNameID].Value = parentNameID;
            boundary.SpatialColumns[BoundaryColumnType.HeadlandLookupID].Value = headlandLookupID;
            boundary.SpatialColumns[BoundaryColumnType.SignalType].Value = signalType;

            foreach (Point point in coordenadas)
            {
                // Only X and Y are copied into each new point.
                part.NewPoint().SetXY(point.X, point.Y);
            }
        }

        /// <summary>
        /// Create a dictionary which will be used to map between boundary columns types and spatial column objects for
        /// use in spatial column export functions.
        /// </summary>
        /// <param name="layer">The layer which will contain the spatial columns</param>
        /// <returns>The spatial column types/spatial column dictionary</returns>
        private static IDictionary<BoundaryColumnType, ISpatialValueInt32> CreateSpatialColumns(DefShapeLayerBase layer)
        {
            // Type and NameID are created with AddSpatialValueInt32, while ParentNameID,
            // HeadlandLookupID and SignalType use AddSpatialICValueInt32. The keys are the same
            // BoundaryColumnType members that CreateBoundaryPart writes through
            // boundary.SpatialColumns.
            return new Dictionary<BoundaryColumnType, ISpatialValueInt32>
            {
                { BoundaryColumnType.Type, layer.AddSpatialValueInt32() },
                { BoundaryColumnType.NameID, layer.AddSpatialValueInt32() },
                { BoundaryColumnType.ParentNameID, layer.AddSpatialICValueInt32() },
                { BoundaryColumnType.HeadlandLookupID, layer.AddSpatialICValueInt32() },
                { BoundaryColumnType.SignalType, layer.AddSpatialICValueInt32() }
            };
        }

        /// <summary>
        /// Merges the features of fsAuxBound into one coordinate list. The first feature seeds the
        /// list. Each later pass picks one remaining feature, splices its ring in at the closest
        /// vertex pair and removes it, until none remain. Features are removed from the list
        /// returned by fsAuxBound.Features, so the input's feature list is consumed. With no shape
        /// indices the result is empty.
        /// </summary>
        public List<Coordinate> UneLimites(IFeatureSet fsAuxBound)
        {
            // Offset applied at both ends of each connector so it stops just short of the two
            // vertices it joins. This keeps the crossing test below from firing only because the
            // endpoints lie on the boundaries themselves.
            double deltaAngulo = 0.0000009D;

            // Built before any feature is removed from the list below. Only its first feature is
            // used in the crossing test.
            IFeatureSet fsBound = fsAuxBound.UnionShapes(ShapeRelateType.Intersecting);
            List<Coordinate> LCoordenadas = new List<Coordinate>();
            
            if (fsAuxBound.ShapeIndices.Count > 0)
            {
                List<Coordinate> LProximal;
                List<Coordinate> LProximalAux;
                IFeatureList ILFS = fsAuxBound.Features;
                while (ILFS.Count > 0)
                {
                    Feature objFeature;
                    int posicao;
                    int posicao2;

                    List<JoinCandidate> clearCandidates = new List<JoinCandidate>();
                    List<JoinCandidate> crossingCandidates = new List<JoinCandidate>();
                    double distancia, AngAux, distAux;
                    Coordinate P2, P2Aux, P3 = null;

                    // Happens only on the first pass, where the first feature's coordinates become
                    // the starting ring.
                    if (LCoordenadas.Count == 0)
                    {
                        LCoordenadas.AddRange(ILFS[0].Coordinates);
                        ILFS.RemoveAt(0);
                    }

                    // For each remaining feature, every vertex is compared with every vertex
                    // already merged. posicao ends as the index in LCoordenadas, posicao2 as the
                    // index in the feature, and distancia as the gap between the two.
                    foreach (Feature feat in ILFS)
                    {
                        posicao = -1;
                        posicao2 = -1;
                        int posOri = -1;
                        distancia = 999999999;
                        distAux = 999999999;
                        P2 = null;
                        P3 = null;


                        if (LCoordenadas.Count > 0)
                        {
                            for (int y = 0; y < feat.Coordinates.Count; y++)
                            {
                                P2Aux = feat.Coordinates[y];
                                posOri = ClosestPoint(P2Aux, LCoordenadas, out distAux);
                                // The strict comparison keeps the first feature vertex found at
                                // the minimum distance when several tie.
                                if (distAux < distancia)
                                {
                                    distancia = distAux;
                                    posicao = posOri;
                                    P3 = P2Aux;
                                    posicao2 = y;
                                }
                            }
                            P2 = LCoordenadas[posicao];
                        }
                        if ((P2 != null) & (P3 != null))
                        {
                            // The connector runs from P2 to P3, shortened by deltaAngulo at each
                            // end along their bearing: c1 moves from P2 toward P3 and c2 moves
                            // from P3 back toward P2. Example: P2 (0,0) and P3 (10,0) give angle
                            // 0, with c1 at (0.0000009, 0) and c2 at (9.9999991, 0).
                            AngAux = CalculaAngulo(P2, P3);
                            PointF pt1 = CalculateCoordinate(AngAux, deltaAngulo);
                            Coordinate c1 = new Coordinate { X = P2.X + pt1.X, 
                                                             Y = P2.Y + pt1.Y };
                            
                            PointF pt2 = CalculateCoordinate(AngAux, -deltaAngulo);

                            Coordinate c2 = new Coordinate {X = P3.X + pt2.X, 
                                                            Y = P3.Y + pt2.Y };

                            List<Coordinate> myCoords = new List<Coordinate>() { c1, c2 };


                            var connectorLine = new Feature(new LineString(myCoords));
                            bool add = connectorLine.Intersects(fsBound.Features[0]);

                            // Features whose connector stays clear of the union are preferred
                            // (clearCandidates). Crossing ones go to crossingCandidates.
                            if (!add)
                            {
                                clearCandidates.Add(new JoinCandidate(feat, distancia, posicao, posicao2));
                            }
                            else
                            {
                                crossingCandidates.Add(new JoinCandidate(feat, distancia, posicao, posicao2));
                            }
                        }
                    }
                    // If no feature has a clear connector, the crossing candidates are used
                    // instead, so a feature can still be joined on this pass.
                    if (clearCandidates.Count == 0)
                    {
                        clearCandidates = crossingCandidates;
                    }
                    if (clearCandidates.Count > 1)
                    {
                        // Sorting by distancia puts the closest candidate first. With a single
                        // candidate the sort is skipped.
                        clearCandidates = clearCandidates.OrderBy(x => x.distancia).ToList();
                    }
                    if (clearCandidates.Count > 0)
                    {
                        JoinCandidate nearest = clearCandidates[0];
                        objFeature = nearest.objeto;
                        posicao = nearest.posicao;
                        posicao2 = nearest.posicao2;

                        if (posicao >= 0)
                        {
                            // Splice example: LCoordenadas [A,B,C,D,A] with posicao 2 gives
                            // LProximal [C,D,A] and LProximalAux [A,B,C]. The repeated A at the
                            // seam is dropped, so the ring restarts at C as [C,D,A,B,C]. A feature
                            // [P,Q,R,S,P] joined at posicao2 1 gives LMenor [Q,R,S,P] and
                            // LMenorAux [Q], and the result is [C,D,A,B,C,Q,R,S,P,Q].
                            LProximal = LCoordenadas.GetRange(posicao, LCoordenadas.Count - posicao);
                            LProximalAux = LCoordenadas.GetRange(0, posicao + 1);
                            // The seam check compares the two coordinates with ==. When it holds,
                            // the closing duplicate is removed so the rotated ring does not repeat
                            // that vertex.
                            if (LProximal[LProximal.Count - 1] == LProximalAux[0])
                            {
                                LProximal.RemoveAt(LProximal.Count - 1);
                            }
                            List<Coordinate> LMenor = new List<Coordinate>();
                            List<Coordinate> LMenorAux;
                            LMenor.AddRange(objFeature.Coordinates);
                            // Starts at index 1, so the feature's first vertex is skipped when the
                            // walk comes back round to posicao2. For a closed ring that vertex
                            // equals the last one already added. With posicao2 0 this range is
                            // empty and LMenor holds the whole feature.
                            LMenorAux = LMenor.GetRange(1, posicao2);
                            LMenor = LMenor.GetRange(posicao2, LMenor.Count - posicao2);
                            LCoordenadas.Clear();
                            LCoordenadas.AddRange(LProximal);
                            LCoordenadas.AddRange(LProximalAux);
                            LCoordenadas.AddRange(LMenor);
                            LCoordenadas.AddRange(LMenorAux);
                        }
                        else
                        {
                            // With no matched vertex, the feature's coordinates are appended
                            // unchanged at the end.
                            LCoordenadas.AddRange(objFeature.Coordinates);
                        }
                        // Removing the chosen feature shrinks the list, which is what ends the
                        // while loop once every feature has been merged.
                        ILFS.Remove(objFeature);

                    }
                }
            }
            return LCoordenadas;
        }
        
        /// <summary>
        /// Linear scan that returns the index of the nearest coordinate by Euclidean distance and
        /// puts that distance in the out parameter. Ties keep the earliest index. An empty list
        /// returns -1 with distancia 9999999999. A point can only be chosen if it is closer than
        /// 999999999, the starting best value.
        /// </summary>
        public static int ClosestPoint(Coordinate ponto, List<Coordinate> LCoords, out double distancia)
        {
            double X = ponto.X;
            double Y = ponto.Y;
            int posicao = -1;
            double distanciaAux1 = 999999999;
            distancia = 9999999999;
            for (int i = 0; i < LCoords.Count; i++)
            {
                Coordinate ponto2 = LCoords[i];
                Double X2 = ponto2.X;
                Double Y2 = ponto2.Y;
                Double distanciaAux = Math.Sqrt(Math.Pow(X2 - X, 2) + (Math.Pow(Y2 - Y, 2)));
               
                if (distanciaAux < distanciaAux1)
                {
                    distanciaAux1 = distanciaAux;
                    posicao = i;
                    distancia = distanciaAux;
                }   
            }
            return posicao;
        }

        /// <summary>
        /// Converts an angle and distance into an X/Y offset, rounding each component to float.
        /// Angle 0 gives (Distance, 0). A negative Distance points the opposite way, which
        /// UneLimites uses for the far end of a connector.
        /// </summary>
        public static PointF CalculateCoordinate(double Angle, double Distance)
        {
            return new PointF(
                x: Convert.ToSingle(Distance * Math.Cos(Angle)),
                y: Convert.ToSingle(Distance * Math.Sin(Angle))
            );
        }

        /// <summary>
        /// Computes the bearing from P1 to P2 with Math.Atan2, passes it through
        /// TeltanoMath.rad2deg, adds 360 when the result is negative, and returns it through
        /// TeltanoMath.deg2rad. Example: P1 (0,0) and P2 (0,-1) give -90 after the first conversion
        /// and 270 after the shift. CalculateCoordinate yields the same direction either way.
        /// </summary>
        private double CalculaAngulo(Coordinate P1, Coordinate P2)
        {
            double yDist = P2.Y - P1.Y;
            double xDist = P2.X - P1.X;
            double calc = TeltanoMath.rad2deg(Math.Atan2(yDist, xDist));

            if (calc < 0)
                calc += 360;

            return TeltanoMath.deg2rad(calc);
        }

        /// <summary>
        /// Reprojects one fixed UTM point to WGS84 geographic coordinates and shows the result.
        /// ReprojectPoints overwrites xy in place, and the message prints xy[1] under the X label
        /// and xy[0] under the Y label.
        /// </summary>
        private void UTMToLatLong()
        {
            double[] xy = new double[2] {573588.8518, 7733710.5491 };
            // One z slot for the single point being reprojected.
            double[] z = new System.Double[1];

            // This should be the projection that you are converting from. In this case, UTM Zone 22 South
            var utm = KnownCoordinateSystems.Projected.UtmWgs1984.WGS1984UTMZone22S;

            // This should be the projection that you are converting to. In this case, the more familiar longitude, latitude.
            var wgs84 = KnownCoordinateSystems.Geographic.World.WGS1984;

            // The last two arguments are the start index 0 and a count of one point.
            Reproject.ReprojectPoints(xy, z, utm, wgs84, 0, 1);

            MessageBox.Show("X: "+xy[1].ToString()+ " - Y: "+ xy[0].ToString());

        }

        /// <summary>
        /// Converts one longitude/latitude pair to UTM zone 22 South by overwriting the caller's
        /// array and returning that same array, so the input values are replaced. A message box
        /// with the result is shown on every call.
        /// </summary>
        private double[] LatLongToUTM(double[] xy)
        {
              
            double[] z = new Double[1];

            // This should be the projection that you are converting to. In this case, UTM Zone 22 South
            var utm = KnownCoordinateSystems.Projected.UtmWgs1984.WGS1984UTMZone22S;

            // This should be the projection that you are converting from. In this case, the more familiar longitude, latitude.
            var wgs84 = KnownCoordinateSystems.Geographic.World.WGS1984;

            Reproject.ReprojectPoints(xy, z, wgs84, utm, 0, 1);

            MessageBox.Show("X: " + xy[0].ToString() + " - Y: " + xy[1].ToString());

            return xy;
        }
        
        private void btnExportar_Click(object sender, EventArgs e)
        {
            // Starts the background worker with "exporta" as its argument. RunWorkerAsync throws
            // InvalidOperationException if the worker is already busy, so a second click during an
            // export is not queued.
            bgw.RunWorkerAsync("exporta");
        }

        private void cbxSetup_SelectedValueChanged(object sender, EventArgs e)
        {
            // Copies the chosen setup name into txtPerfil.
            txtPerfil.Text = cbxSetup.SelectedItem.ToString();
        }

        private void cbxSetup_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt every time it opens, with one entry per subdirectory of the
            // fixed Setups folder, named after that directory. If listing fails, the translated
            // no-setup message is shown and the list keeps whatever was added before the failure.
            cbxSetup.Items.Clear();
            DirectoryInfo myDir = new DirectoryInfo(@"C:\Teltano\AgroCAD\JDPlugin\Setups");
            try
            {
                foreach (DirectoryInfo dir in myDir.GetDirectories())
                {
                    this.cbxSetup.Items.Add(dir.Name);
                }
            }
            catch (Exception) { MessageBox.Show(I18n.TXT("@JD_EXP_NO_SETUP") + ".");}
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // RETORNO.TXT is overwritten, because append is false, with "0" before the drive is
            // released. Failures in liberaDrive are ignored, so the writer is still closed and the
            // application still exits.
            StreamWriter writer = new StreamWriter(_pathExport + @"\RETORNO.TXT", false);
            writer.WriteLine("0");
            try
            {
                liberaDrive();
            }
            catch (Exception) {}
            writer.Close();
            Application.Exit();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == Keys.Escape)
                {
                    // Escape is sent to the stop handler with null sender and args. Any exception
                    // is swallowed, and the key is always passed on to the base handler.
                    btnStop_Click(null, null);
                }
            }catch (Exception) { }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Any change to the setup text disables and clears the client, farm and field selections
        /// and every add and delete button. The chain then has to be opened again through btnLer.
        /// </summary>
        private void cbxSetup_TextChanged(object sender, EventArgs e){cbxCliente.Enabled = false;
            cbxCliente.SelectedIndex = -1;
            cbxFazenda.Enabled = false;
            cbxFazenda.SelectedIndex = -1;
            cbxTalhão.Enabled = false;
            cbxTalhão.SelectedIndex = -1;
            btnAddCli.Enabled = false;
            btnExcCli.Enabled = false;
            btnAddFaz.Enabled = false;
            btnExcFaz.Enabled = false;
            btnAddTal.Enabled = false;
            btnExcTal.Enabled = false;
        }
        private void cbxSetup_DropDownClosed(object sender, EventArgs e)
        {

            // Enables reading, the four device options and export only once a setup is chosen.
            // Closing with nothing selected leaves the controls as they are.
            if (cbxSetup.SelectedIndex != -1){

                cbxSetup.Enabled = true;
                btnLer.Enabled = true;
                rdbGreenStar.Enabled = true;
                rdbGS2.Enabled = true;
                rdbGS21800.Enabled = true;
                rdbSDU.Enabled = true;
                btnExportar.Enabled = true;
            }
        }

        private void cbxCliente_DropDown(object sender, EventArgs e)
        {
            // Clears the farm and field selections, so reopening the client list invalidates
            // anything chosen below it.
            cbxCliente.Items.Clear();
            cbxFazenda.SelectedIndex = -1;
            cbxTalhão.SelectedIndex = -1;
            cbxTalhão.Enabled = false;
            btnAddTal.Enabled = false;
            btnExcTal.Enabled = false;
            
            // Builds a drive root from auxDrive; a value of E gives E:\.
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;

            // Maps the device option to a factory: rdbGreenStar to GS3ModelFactory, rdbGS2 to
            // GS2ModelFactory, rdbSDU to CommandCenterModelFactory and rdbGS21800 to
            // GS3BModelFactory. The other handlers use the same mapping.
            if (rdbGreenStar.Checked)
            {
                factory = GS3ModelFactory.Create(path,_hostID,appendStandardPath: true); 
            }
            else if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            // The setup is loaded again through CarregaSetup on every open rather than kept
            // between calls.
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            for (int i = 0; i < setupStream.Setup.Clients.Count; i++)
            {
                this.cbxCliente.Items.Add(setupStream.Setup.Clients[i].Name);
            }
        }
        private void cbxCliente_DropDownClosed(object sender, EventArgs e)
        {
            // A selection enables farms, farm adding and deletion of this client. With no
            // selection it also disables the farm and field delete buttons.
            if (cbxCliente.SelectedIndex != -1)
            {
                cbxFazenda.Enabled = true;
                btnAddFaz.Enabled = true;
                btnExcCli.Enabled = true;
            }
            else
            {
                cbxFazenda.Enabled = false;
                btnAddFaz.Enabled = false;
                btnExcCli.Enabled = false;
                btnExcFaz.Enabled = false;
                btnExcTal.Enabled = false;
            }

        }

        private void cbxFazenda_DropDown(object sender, EventArgs e)
        {
            // Clears the field selection, so reopening the farm list invalidates the chosen field.
            cbxFazenda.Items.Clear();
            cbxTalhão.SelectedIndex = -1;
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;

            if (rdbGreenStar.Checked)
            {
                factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true); 
            }
            else if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            for (int i = 0; i < setupStream.Setup.Farms.Count; i++)
            {
                // Lists only the farms whose client name equals the selected client's text.
                if (setupStream.Setup.Farms[i].Client.Name == cbxCliente.SelectedItem.ToString())
                {
                    this.cbxFazenda.Items.Add(setupStream.Setup.Farms[i].Name);
                }
            }
        }
        private void cbxFazenda_DropDownClosed(object sender, EventArgs e)
        {
            // Same pattern one level down: a selected farm enables the field list, field adding
            // and farm deletion, and no selection disables them along with field deletion.
            if (cbxFazenda.SelectedIndex != -1)
            {
                cbxTalhão.Enabled = true;
                btnAddTal.Enabled = true;
                btnExcFaz.Enabled = true;
                
            }
            else
            {
                cbxTalhão.Enabled = false;
                btnAddTal.Enabled = false;
                btnExcFaz.Enabled = false;
                btnExcTal.Enabled = false;
            }
        }

        private void cbxTalhão_DropDown(object sender, EventArgs e)
        {
            // Rebuilds the field list from a freshly loaded setup each time it opens.
            cbxTalhão.Items.Clear();
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;

            if (rdbGreenStar.Checked == true)
            {
               factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            for (int i = 0; i < setupStream.Setup.Fields.Count; i++)
            {
                // Fields are matched on farm name only, so fields under an equally named farm of
                // another client also appear.
                if (setupStream.Setup.Fields[i].Farm.Name == cbxFazenda.SelectedItem.ToString())
                {
                    this.cbxTalhão.Items.Add(setupStream.Setup.Fields[i].Name);
                }
            }
        }
        private void cbxTalhão_DropDownClosed(object sender, EventArgs e)
        {
            // Selecting a field hides the status bar and clears its label, then enables the
            // profile box, export and field deletion. Clearing the selection shows the status bar
            // and disables those three.
            if (cbxTalhão.SelectedIndex != -1)
            {
                statusBar.Hide();
                statusBarLabel.Text = "";
                this.txtPerfil.Enabled = true;
                this.btnExportar.Enabled = true;
                btnExcTal.Enabled = true;
            }
            else
            {
                statusBar.Show();
                this.txtPerfil.Enabled = false;
                this.btnExportar.Enabled = false;
                btnExcTal.Enabled = false;

            }
        }

        /// <summary>
        /// Mounts the drive with montaDrive, builds the factory and loads the chosen setup. Only
        /// after all of that succeeds are the client list, client adding and export enabled. Any
        /// exception along the way releases the drive with liberaDrive and shows the exception
        /// message.
        /// </summary>
        private void btnLer_Click(object sender, EventArgs e)
        {
            try
            {
                statusBar.Show();
                this.txtPerfil.Enabled = false;
                montaDrive();
                RcdModelFactory factory = null;
                String path = auxDrive + ":\\";

                if (rdbGreenStar.Checked)
                {
                    factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true);
                }
                if (rdbGS2.Checked)
                {
                    factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true);
                }
                else if (rdbSDU.Checked)
                {
                    factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true);
                }
                else if (rdbGS21800.Checked)
                {
                    factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
                }

                // The returned setup is not kept here; later handlers load it again when they need
                // it.
                CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
               
                if (cbxSetup.SelectedIndex != -1)
                {
                    this.cbxCliente.Enabled = true;
                    btnAddCli.Enabled = true;
                    btnExportar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                liberaDrive();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reloads the setup and asks for a name through AddCliente. A client is added only when no
        /// existing client has exactly that name. In both cases the client list is refreshed and
        /// the name is selected.
        /// </summary>
        private void btnAddCli_Click(object sender, EventArgs e)
        {
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;
            if (rdbGreenStar.Checked)
            {
                factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            AddCliente AddCliente = new AddCliente();
            if(AddCliente.ShowDialog(this) == DialogResult.OK)
            {
                IClient Cliente = null;
                for (int i = 0; i < setupStream.Setup.Clients.Count; i++)
                {
                    if (setupStream.Setup.Clients[i].Name ==  AddCliente.nomeEscolhido.ToString())
                    {
                        Cliente = setupStream.Setup.Clients[i];
                    }
                }
                if (Cliente == null)
                {
                    // Clients is replaced by a new list copied from the old one, with the created
                    // client appended at the end. Export and then SalvaSetup are called in that
                    // order.
                    setupStream.Setup.Clients = new List<IClient>(setupStream.Setup.Clients) { factory.CreateClient(AddCliente.nomeEscolhido.ToString()) };
                    setupStream.Export();
                    SalvaSetup(factory, cbxSetup.SelectedItem.ToString()); //Salva XML
                    
                    // Refresh sequence: repopulate the list, run the closed handler, select the
                    // name, then run the closed handler again. The first closed call sees no
                    // selection because clearing the items reset it. The second one enables the
                    // farm controls for the newly selected client.
                    cbxCliente_DropDown(sender, e); // Popula o CB com os Clientes
                    cbxCliente_DropDownClosed(sender, e); //Atualiza o CB
                    cbxCliente.SelectedItem = AddCliente.nomeEscolhido;
                    cbxCliente_DropDownClosed(sender, e);
                }
                else
                {
                    cbxCliente_DropDown(sender, e); // Popula o CB com os Clientes
                    cbxCliente_DropDownClosed(sender, e); //Atualiza o CB
                    cbxCliente.SelectedItem = AddCliente.nomeEscolhido;
                    cbxCliente_DropDownClosed(sender, e);
                }
            }
        }

        /// <summary>
        /// The farm is tied to auxCliente, the last client whose name equals the selected text. A
        /// new farm is created only when no farm with the entered name already exists under that
        /// client. The farm list is then refreshed and the name selected.
        /// </summary>
        private void btnAddFaz_Click(object sender, EventArgs e)
        {
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;

            if (rdbGreenStar.Checked)
            {
                factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); ;
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            IClient auxCliente = null;
            for (int i = 0; i < setupStream.Setup.Clients.Count; i++)
            {
                if (setupStream.Setup.Clients[i].Name == cbxCliente.SelectedItem.ToString())
                {
                   auxCliente = setupStream.Setup.Clients[i];
                }
            }
            AddFazenda AddFazenda = new AddFazenda();
            if (AddFazenda.ShowDialog(this) == DialogResult.OK)
            {
                IFarm farm = null;
                for (int i = 0; i < setupStream.Setup.Farms.Count; i++)
                {
                    if (setupStream.Setup.Farms[i].Name == AddFazenda.nomeEscolhido.ToString()
                        && setupStream.Setup.Farms[i].Client.Name == cbxCliente.Text)
                    {
                        farm = setupStream.Setup.Farms[i];
                        // Stops at the first farm with that name under the selected client.
                        break;
                    }
                }
                if (farm == null)
                {
                    setupStream.Setup.Farms = new List<IFarm>(setupStream.Setup.Farms) { factory.CreateFarm(AddFazenda.nomeEscolhido, auxCliente) };
                    setupStream.Export();
                    SalvaSetup(factory, cbxSetup.SelectedItem.ToString()); //Salva XML
                    
                    cbxFazenda_DropDown(sender, e); // Popula o CB com as Fazendas
                    cbxFazenda_DropDownClosed(sender, e); //Atualiza o CB
                    cbxFazenda.SelectedItem = AddFazenda.nomeEscolhido;
                    cbxFazenda_DropDownClosed(sender, e);
                }
                else
                {
                    cbxFazenda_DropDown(sender, e); // Popula o CB com as Fazendas
                    cbxFazenda_DropDownClosed(sender, e); //Atualiza o CB
                    cbxFazenda.SelectedItem = AddFazenda.nomeEscolhido;
                    cbxFazenda_DropDownClosed(sender, e);
                }
            }
        }

        /// <summary>
        /// Finds the selected farm by its name and its client's name, then asks for a field name
        /// through AddTalhão. A field counts as existing when its name and its farm name match.
        /// Only a new name creates a field, which is then saved and selected the same way as in the
        /// other add handlers.
        /// </summary>
        private void btnAddTal_Click(object sender, EventArgs e)
        {
            String path = auxDrive + ":\\";
            RcdModelFactory factory = null;
            if (rdbGreenStar.Checked)
            {
                factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            if (rdbGS2.Checked)
            {
                factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            else if (rdbSDU.Checked)
            {
                factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true); 
            }
            else if (rdbGS21800.Checked)
            {
                factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            }
            ISetupStream setupStream = null;
            setupStream = CarregaSetup(factory, cbxSetup.SelectedItem.ToString());
            IFarm auxFazenda = null;
            for (int i = 0; i < setupStream.Setup.Farms.Count; i++)
            {
                if (setupStream.Setup.Farms[i].Name == cbxFazenda.SelectedItem.ToString()
                    && setupStream.Setup.Farms[i].Client.Name == cbxCliente.Text)
                {
                    auxFazenda = setupStream.Setup.Farms[i];
                }
            }
            AddTalhão AddTalhao = new AddTalhão();
            if (AddTalhao.ShowDialog(this) == DialogResult.OK)
            {
                IField field = null;
                for (int i = 0; i < setupStream.Setup.Fields.Count; i++)
                {
                    if (setupStream.Setup.Fields[i].Name == AddTalhao.nomeEscolhido.ToString()
                        && setupStream.Setup.Fields[i].Farm.Name == cbxFazenda.Text)
                    {
                        field = setupStream.Setup.Fields[i];
                    }
                }
                if (field == null) 
                { 
                    // The new field is created under auxFazenda with the value returned by
                    // CreateVariableNumber(10, "ac", 500) and appended to a copy of the existing
                    // field list.
                    setupStream.Setup.Fields = new List<IField>(setupStream.Setup.Fields) { factory.CreateField(AddTalhao.nomeEscolhido, auxFazenda, CreateVariableNumber(10, "ac", 500)) };
                    setupStream.Export();
                    SalvaSetup(factory, cbxSetup.SelectedItem.ToString()); //Salva XML
                    
                    cbxTalhão_DropDown(sender, e); // Popula o CB com os Talhões
                    cbxTalhão_DropDownClosed(sender, e); //Atualiza o CB
                    cbxTalhão.SelectedItem = AddTalhao.nomeEscolhido;
                    // The second closed call sees the new selection and enables the profile box,
                    // export and field deletion.
                    cbxTalhão_DropDownClosed(sender, e);
                }
                else
                {
                    cbxTalhão_DropDown(sender, e); // Popula o CB com os Talhões
                    cbxTalhão_DropDownClosed(sender, e); //Atualiza o CB
                    cbxTalhão.SelectedItem = AddTalhao.nomeEscolhido;
                    cbxTalhão_DropDownClosed(sender, e);
                }
            }
        }   
    }
}
