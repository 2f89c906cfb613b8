/*
 * Commands for an AutoCAD plug-in that move selected lightweight polylines onto a layer, and that
 * replay open polylines as a vehicle moving along them and laying down strips. The animation
 * command reads its settings from AGENGINE._animationRet after the modal ANIMATION dialog closes.
 * It then collects an optional closed boundary and the open path polylines, orients the paths end
 * to end, and passes them to AGENGINE.AGE_ANIMATION, which returns strip polygons, sector outlines
 * and an area value. The strips are drawn one at a time, with the vehicle block moved by
 * BlockReposition and tracks drawn by Add2DSolid or a polyline. Between passes the user can
 * resume, stop animating or skip to the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using AG_CLOUD.Function_Modules.AUXILIAR_MODULES;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using AGE;
using DotSpatial.Projections;
using AGInterfaces;
using BitMiracle.LibTiff.Classic;
using Teltano;
using System.Drawing;
using Color = System.Drawing.Color;
using VCL;
using NetTopologySuite.Geometries.Utilities;
using Autodesk.AutoCAD.Colors;
using Acis;
using Encoder = System.Drawing.Imaging.Encoder;
using System.Reflection.Emit;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using DotSpatial.Data;
using System.Threading;
using DotSpatial.Projections.Projections;
using DotSpatial.Projections.Transforms;
using Autodesk.AutoCAD.BoundaryRepresentation;
using AGK_Translation_Loader;

namespace AGE    
{
	public partial class AUTOCAD
	{		
		/// <summary>
		/// Moves lightweight polylines onto layer LAYNAME, which Cria_Layer first creates with
		/// LAYCOLOR. A selection made by the caller is used first; otherwise the user is prompted.
		/// After each set is committed the user is prompted again, so the loop runs until a prompt
		/// ends in anything other than OK, such as Esc or an empty Enter. An AutoCAD runtime error
		/// shows a message box and aborts that set's transaction, which undoes its layer changes,
		/// and the loop still prompts for the next set.
		/// </summary>
		public void aeMatchProps(PromptSelectionResult acSSPrompt0, String LAYNAME, Color LAYCOLOR, bool CLOSEDONLY)
		{
			Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			Editor ed = acDoc.Editor;
			Database db = acDoc.Database;

			//Criar Layer
			Cria_Layer(LAYNAME, LAYCOLOR);

			// The LWPOLYLINE filter applies only to the prompts inside this method. A selection
			// passed in by the caller is not filtered by it, so the type check below still
			// matters.
			TypedValue[] filterlist = new TypedValue[1];
			filterlist[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
			SelectionFilter filter = new SelectionFilter(filterlist);
			if (acSSPrompt0.Status != PromptStatus.OK)
			{
				// Request for objects to be selected in the drawing area
				ed.WriteMessage("\nSelecione os objetos: ");
				acSSPrompt0 = ed.GetSelection(filter);
			}
			
			while (acSSPrompt0.Status == PromptStatus.OK)
			{
				SelectionSet acSSet = acSSPrompt0.Value;

				using (Transaction Tx = db.TransactionManager.StartTransaction())
				{
					try
					{
						for (int i = 0; i < acSSet.Count; i++)
						{
							ObjectId PegaId = acSSet.GetObjectIds()[i];
							DBObject AbreEntidade = Tx.GetObject(PegaId, OpenMode.ForWrite);
							// Comparing the full type name lets through only objects whose runtime
							// type is exactly Polyline.
							if (AbreEntidade.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
							{
								Polyline AbrePLine = AbreEntidade as Polyline;
								if (AbrePLine != null)
								{
									// With CLOSEDONLY, only a polyline flagged closed, or one whose
									// start and end lie under 0.05 drawing units apart, is moved to
									// the layer.
									if (CLOSEDONLY == true)
									{
										// The tolerance is in drawing units. Ends 0.03 apart count
										// as closed, while ends 0.1 apart leave the polyline on
										// its current layer.
										if (AbrePLine.Closed == true || AbrePLine.StartPoint.DistanceTo(AbrePLine.EndPoint) < 0.05)
										{
											AbrePLine.Layer = LAYNAME;
										}
									}
									else
									{
										AbrePLine.Layer = LAYNAME;
									}
								}
							}
						}

						// There is one commit per selection set, so each set's changes are applied
						// together.
						Tx.Commit();
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						MessageBox.Show(ex.Message.ToString());
						Tx.Abort();
					}
				}
				acSSPrompt0 = ed.GetSelection(filter);
			}
		}
		/// <summary>
		/// Passes a fixed JSON file path to AllowOrBlockAreas.RegisterAreas and prompts for nothing
		/// itself.
		/// </summary>
		[CommandMethod("Save2BI")]
		public void aeSaveToBI()
		{
			AllowOrBlockAreas.RegisterAreas(@"c:\teltano\agrocad\data\agkexport.json");
		}
		/// <summary>
		/// Runs only after the license login check succeeds, and continues only when the ANIMATION
		/// dialog leaves RETURN set to 1. idscRetorno holds the vehicle block reference that is
		/// moved during playback. resumeNo and saveStatus hold the strip index where the playback
		/// loop restarts after a pause.
		/// </summary>
		[CommandMethod("GOANI")]
		public void aeAnimation()
		{
			if (!Teltano.LicenseSystem.CheckLogin())
				return;
			ObjectId idscRetorno = ObjectId.Null;
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ANIMATION());
			if (AGENGINE._animationRet.RETURN == 1)
			{
				string vehicle = AGENGINE._animationRet.VEHICLE;
				double width = AGENGINE._animationRet.WIDTH;
				double timestep = AGENGINE._animationRet.STEP;
				double speed = AGENGINE._animationRet.SPEED;
				bool gaps = AGENGINE._animationRet.GAPS;
				bool animation = !AGENGINE._animationRet.NOANIMATION;
				bool fill = AGENGINE._animationRet.FILL;
				bool fillgaps = AGENGINE._animationRet.FILLGAPS;
				bool tracks = AGENGINE._animationRet.TRACKS;

				double cvgLocation = 0;

				int resumeNo = 0;
				int saveStatus = 0;
				List<List<Coordinate>> allSectors = new List<List<Coordinate>>();

				Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				Editor ed = acDoc.Editor;
				Database db = acDoc.Database;

				// The lock covers every read and write below, including those made by helper
				// methods during playback.
				using (DocumentLock acLckDoc = acDoc.LockDocument())
				{
					// Request for objects to be selected in the drawing area

					List<Coordinate> AoiCoors = new List<Coordinate>();

					// With gaps on, one closed polyline is picked as the boundary, and the filter
					// accepts flag 1 (closed) or 129 (closed with linetype generation). If the
					// pick fails, throws, or has fewer than two vertices, AoiCoors stays empty. An
					// empty AoiCoors later turns off the hatch fill and the area messages.
					if (gaps)
					{
						ed.WriteMessage(I18n.TXT("@ANIMATION_string1"));
						PromptSelectionOptions aoiOpts = new PromptSelectionOptions();
						aoiOpts.SingleOnly = true;
						TypedValue[] filterOpts = new TypedValue[7];
						filterOpts.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
						filterOpts.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
						filterOpts.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
						filterOpts.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
						filterOpts.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 4);
						filterOpts.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
						filterOpts.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);
						SelectionFilter filterAoi = new SelectionFilter(filterOpts);
						PromptSelectionResult psrAoi = ed.GetSelection(aoiOpts, filterAoi);
						if (psrAoi.Status == PromptStatus.OK)
						{
							SelectionSet acSsAoi = psrAoi.Value;
							Transaction TxAoi = db.TransactionManager.StartTransaction();
							using (TxAoi)
							{
								try
								{
									// SingleOnly limits the set to one object, so index 0 is the
									// boundary.
									ObjectId PegaIdAoi = acSsAoi.GetObjectIds()[0];
									Polyline ObjAoi = TxAoi.GetObject(PegaIdAoi, OpenMode.ForRead) as Polyline;
									List<Coordinate> Coors = new List<Coordinate>();
									for (int vert = 0; vert < ObjAoi.NumberOfVertices; vert++)
									{
										Coors.Add(new Coordinate(ObjAoi.GetPoint2dAt(vert).X, ObjAoi.GetPoint2dAt(vert).Y));
									}
									if (Coors.Count > 1)
									{
										AoiCoors = Coors;
									}
								}
								catch { }
							}
						}
					}
					
					// Path polylines must be open: flag 0 or 128, the boundary flags without the
					// closed bit.
					ed.WriteMessage(I18n.TXT("@ANIMATION_string2"));
					TypedValue[] filterlist = new TypedValue[7];
					filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
					filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
					filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
					filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 0), 3);
					filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 128), 4);
					filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
					filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);
					SelectionFilter filter = new SelectionFilter(filterlist);
					PromptSelectionResult psr = ed.GetSelection(filter);
					if (psr.Status == PromptStatus.OK)
					{
						List<List<Coordinate>> Covers = new List<List<Coordinate>>();
						SelectionSet acSSet = psr.Value;
						Transaction Tx = db.TransactionManager.StartTransaction();
						using (Tx)
						{
							try
							{
								Point3d basePt = new Point3d(0, 0, 0);
								// When animating, the user is asked for a base point, which only
								// sets the direction of the first path. Declining the prompt
								// returns before any path is read and without a commit.
								if (animation == true)
								{
									ed.WriteMessage(I18n.TXT("@ANIMATION_string10"));
									PromptPointOptions pPtOpts = new PromptPointOptions("");
									pPtOpts.AllowNone = true;
									PromptPointResult pPtRes;
									pPtRes = acDoc.Editor.GetPoint(pPtOpts);
									if (pPtRes.Status == PromptStatus.OK)
									{
										basePt = pPtRes.Value;
									}
									else
										return;
								}
								// When not animating, startPoint stays at the origin, and the X !=
								// 0 test below then treats it as absent.
								Coordinate startPoint = new Coordinate(basePt.X, basePt.Y);
								List<List<Coordinate>> Lines = new List<List<Coordinate>>();
								for (int i = 0; i < acSSet.Count; i++)
								{
									ObjectId PegaId = acSSet.GetObjectIds()[i];
									Polyline ObjPline = Tx.GetObject(PegaId, OpenMode.ForWrite) as Polyline;
									List<Coordinate> Coors = new List<Coordinate>();
									for (int vert = 0; vert < ObjPline.NumberOfVertices; vert++)
									{
										Coors.Add(new Coordinate(ObjPline.GetPoint2dAt(vert).X, ObjPline.GetPoint2dAt(vert).Y));
									}
									// Polylines with fewer than two vertices are skipped, so every
									// kept path has a first segment.
									if (Coors.Count > 1)
									{
										// A later path is reversed when its first vertex is
										// farther from the previous path's last vertex than from
										// that path's first vertex. Example: previous path
										// (0,0)→(100,0), new path starting at (0,10); 100.5 > 10,
										// so it is reversed.
										if (Lines.Count > 0)
										{
											if (Coors.First().Distance(Lines.Last().Last()) > Coors.First().Distance(Lines.Last().First()))
											{
												Coors.Reverse();
											}
										}
										else
										{
											// The first path is turned to start at its end nearer
											// the base point. Example: base (5,5) with ends (0,0)
											// and (50,0); 7.07 < 45.3, so the order is kept.
											if (startPoint.X != 0)
											{
												if (Coors.First().Distance(startPoint) > Coors.Last().Distance(startPoint))
												{
													Coors.Reverse();
												}
											}
										}
										Lines.Add(Coors);
									}
								}
								if (Lines.Count > 0)
								{
									// AGE_ANIMATION returns, in order, the strip polygons drawn
									// during playback, the sector outlines used for the fill, and
									// an area value that is later shown divided by 10,000 as
									// hectares.
									List<List<Coordinate>> allRetables = new List<List<Coordinate>>();
									(allRetables, allSectors, cvgLocation) = AGENGINE.AGE_ANIMATION(Lines, AoiCoors, timestep, width, gaps, animation);

									if(allRetables.Count > 0)
										Covers.AddRange(allRetables);
								}
								// Sectors are filled only when a boundary exists and fillgaps is
								// set. Each sector ring is closed by repeating its first point,
								// then drawn as a red (ACI 1) polyline on layer 0 and used as the
								// outer loop of an associative solid hatch. A sector that throws
								// is skipped and the others go on.
								if (AoiCoors.Count > 0 & fillgaps)
								{
									ObjectId acBlkTblId = SymbolUtilityServices.GetBlockModelSpaceId(db);
									BlockTableRecord acBlkTblRec = Tx.GetObject(acBlkTblId, OpenMode.ForWrite) as BlockTableRecord;
									foreach (List<Coordinate> sector in allSectors)
									{
										try
										{
											sector.Add(sector[0]);
											ObjectId PolyLine = CriaPolyLayCor(sector, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1), 0);

											using (Hatch acHatch = new Hatch())
											{
												// Add the new object to the block table record and the transaction
												acBlkTblRec.AppendEntity(acHatch);
												Tx.AddNewlyCreatedDBObject(acHatch, true);

												// Set the properties of the hatch object
												// Associative must be set after the hatch object is appended to the 
												// block table record and before AppendLoop
												acHatch.Associative = true;
												acHatch.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1);
												acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
												acHatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection() { PolyLine });
												acHatch.EvaluateHatch(true);
											}
										}
										catch { }
										
									}
								}

								// A vehicle value of "---" means no block is used. An existing
								// block definition of that name is reused; otherwise the DWG of
								// that name is inserted from the vehicles folder. The block is
								// placed at the first path's first vertex, and moving it to the
								// second vertex turns it along the first segment.
								if (animation && vehicle != "---")//bloco inicio
								{
									BlockTable acBlkTbl;
									acBlkTbl = Tx.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
									Point3d startpos = new Point3d(Lines[0][0].X, Lines[0][0].Y, 0);
									if (acBlkTbl.Has(vehicle))
									{
										idscRetorno = InsertExistentBlock(vehicle, startpos, new List<string>());
									}
									else
									{
										ObjectId drawingId = InsertDrawingAsBlock(acDoc, "C:\\Teltano\\AgroCAD\\Config\\Vehicles\\" + vehicle + ".dwg", vehicle, startpos, new List<string>());
										idscRetorno = drawingId;
									}
									Point3d nextpos = new Point3d(Lines[0][1].X, Lines[0][1].Y, 0);
									BlockReposition(acDoc, db, ed, idscRetorno, nextpos);
								}//bloco fim
								// Committing here keeps the boundary work and the block even if
								// playback is interrupted. Add2DSolid and BlockReposition each
								// open their own transaction later.
								Tx.Commit();

								// With a boundary and animation on, Yes plays normally and No
								// draws the strips without animation. Cancel sets resumeNo past
								// the last strip, so playback is skipped. Example: an area value
								// of 25000 shows as 2.50 ha.
								if (AoiCoors.Count > 0)
								{
									ed.UpdateScreen();
									if (animation)
									{
										string msg = I18n.TXT("@ANIMATION_string3");
										var things = MessageBox.Show(msg + (cvgLocation / 10000).ToString("0.00") + " ha" + I18n.TXT("@ANIMATION_string4"), I18n.TXT("@ANIMATION_string5"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
										if (things == DialogResult.No)
										{
											animation = false;
										}
										if (things == DialogResult.Cancel)
										{
											resumeNo = Covers.Count;
										}
									}
									else
									{
										string msg = I18n.TXT("@ANIMATION_string6");
										MessageBox.Show(msg + (cvgLocation / 10000).ToString("0.00") + " ha", I18n.TXT("@ANIMATION_string5"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
								}
							}
							catch (Autodesk.AutoCAD.Runtime.Exception ex)
							{
								MessageBox.Show(ex.Message.ToString());
								Tx.Abort();
							}
						}
						// Each pass draws strips from resumeNo onward and then waits for a point,
						// including after the last strip. A picked point starts the next pass at
						// saveStatus. Esc instead offers keywords: a result of "1" turns animation
						// off, and "2" skips to the end. The loop ends once resumeNo reaches
						// Covers.Count.
						while (resumeNo < Covers.Count)
						{
							double viewWidth = ed.GetCurrentView().Width;
							Cursor.Current = Cursors.WaitCursor;
							try
							{
								for (int i = resumeNo; i < Covers.Count; i++)
								{
									// saveStatus is set before strip i is drawn, and the break
									// check runs after drawing. So an Esc during strip i makes the
									// next pass start at i + 1.
									saveStatus = i + 1;
									// Corners 1 and 2 are averaged to place the vehicle, so each
									// strip needs at least three points, and the solid branch also
									// reads corner 3.
									double x0 = (Covers[i][1].X + Covers[i][2].X) / 2;
									double y0 = (Covers[i][1].Y + Covers[i][2].Y) / 2;
									if (animation && vehicle != "---")
									{
										Point3d veiPos = new Point3d(x0, y0, 0);
										BlockReposition(acDoc, db, ed, idscRetorno, veiPos);
									}//fim do block
									if (tracks)
									{
										// If a strip lists its corners in ring order, passing them
										// as 0, 1, 3, 2 matches the Solid's zigzag corner order
										// and avoids a bow tie.
										if(!fill)
											CriaPlineLayer(Covers[i], "0", 0, true, 0);
										else
											Add2DSolid(acDoc, db, Covers[i][0], Covers[i][1], Covers[i][3], Covers[i][2], Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 7));
									}
									if (animation)
									{
										ed.UpdateScreen();
										// ZoomCenter gets the strip's first corner and the view
										// width read at the start of this pass. Thread.Sleep then
										// paces each step by at least 20 ms.
										ZoomCenter(new Point3d(Covers[i][0].X, Covers[i][0].Y, 0), new Point3d(Covers[i][0].X + 1, Covers[i][0].Y, 0), default(Point3d), viewWidth);
										// Esc raises a UserBreak exception, caught below. It ends
										// the pass without drawing the remaining strips.
										if (HostApplicationServices.Current.UserBreak())
										{
											throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.UserBreak, "ESCAPE pressed");
										}
										Thread.Sleep(20);
									}
								}
							}
							catch (System.Exception ex)
							{
							}

							Cursor.Current = Cursors.Default;
							resumeNo = saveStatus;
							PromptPointOptions pPtOpts1 = new PromptPointOptions("");
							pPtOpts1.AllowNone = false;
							if (acDoc.Editor.GetPoint(pPtOpts1).Status == PromptStatus.Cancel)
							{
								if (AoiCoors.Count > 0)
								{
									ed.WriteMessage("\n" + I18n.TXT("@ANIMATION_string6") + (cvgLocation / 10000).ToString("0.00") + " ha");
								}
								PromptKeywordOptions pKeyOpts = new PromptKeywordOptions("");
								pKeyOpts.Message = I18n.TXT("@ANIMATION_string7");
								pKeyOpts.Keywords.Add(I18n.TXT("@ANIMATION_string8"));
								pKeyOpts.Keywords.Add(I18n.TXT("@ANIMATION_string9"));
								pKeyOpts.AllowNone = true;
								PromptResult pRes = acDoc.Editor.GetKeywords(pKeyOpts);
								if (pRes.Status == PromptStatus.OK)
								{
									if (pRes.StringResult.ToUpper() == "1")
									{
										animation = false;
									}
									if (pRes.StringResult.ToUpper() == "2")
									{
										resumeNo = Covers.Count;
									}
								}
							}
						}
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}
		/// <summary>
		/// Creates a 2DSolid on AutoCAD working now can't fill fake inner polygons
		/// </summary>
		public static void Add2DSolid(Document acDoc, Database acCurDb, Coordinate P1, Coordinate P2, Coordinate P3, Coordinate P4, Autodesk.AutoCAD.Colors.Color COLOR)
		{
			// Opens its own transaction on model space and commits at once, so each call adds one
			// separately committed Solid at Z = 0 with the given color.
			using (Transaction trans = acCurDb.TransactionManager.StartTransaction())
			{	//https://knowledge.autodesk.com/support/autocad/troubleshooting/caas/sfdcarticles/sfdcarticles/ObjectARX-How-to-add-a-SOLID-entity-to-a-drawing.html
				BlockTable acBlkTbl;
				acBlkTbl = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord acBlkTblRec;
				acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],OpenMode.ForWrite) as BlockTableRecord;
				// AutoCAD joins a Solid's corners in the order 1, 2, 4, 3, so a caller holding a
				// ring of four corners passes the third and fourth swapped.
				using (Solid acSol = new Solid(new Point3d(P1.X, P1.Y, 0), new Point3d(P2.X, P2.Y, 0), new Point3d(P3.X, P3.Y, 0), new Point3d(P4.X, P4.Y, 0)))
				{
					acSol.Color = COLOR;
					acBlkTblRec.AppendEntity(acSol);
					trans.AddNewlyCreatedDBObject(acSol, true);
				}
				trans.Commit();
			}
		}
		/// <summary>
		/// Rotaciona e reposiciona o bloco no ponto XYZ
		/// </summary>
		public void BlockReposition(Document doc, Database db, Editor ed, ObjectId IdBlock, Point3d NOVAPOS)
		{
			// The target is converted from the UCS only to work out the heading. The rotation is
			// the angle about Z from the X axis to the vector from the block's current position to
			// that converted point, in radians from 0 up to 2π. Position is then set to NOVAPOS
			// unconverted. Example: block at (0,0), target (0,5), world UCS; the vector is (0,5),
			// so the rotation is π/2, facing +Y.
			Matrix3d ucsMat = ed.CurrentUserCoordinateSystem;
			using (Transaction Tx = db.TransactionManager.StartTransaction())
			{
				BlockReference br = (BlockReference)Tx.GetObject(IdBlock, OpenMode.ForWrite);
				Point3d ini = br.Position;
				Point3d fim = NOVAPOS;
				Point3d pos = NOVAPOS.TransformBy(ucsMat);

				Vector3d vetor = ini.GetVectorTo(pos);
				double angle = Vector3d.XAxis.GetAngleTo(vetor, Vector3d.ZAxis);
				br.Rotation = angle;
				br.Position = NOVAPOS;
				Tx.Commit();
			}
		}
	}
}
