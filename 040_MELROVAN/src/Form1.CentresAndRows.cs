/*
 * Runs AutoCAD commands on lightweight polylines the user picks. Two of them place a point at a
 * polyline's centre, and one draws rows parallel to a guide polyline inside a boundary. The centre
 * commands start from FindCentroid, which averages the vertices. ctd then crosses the shape with a
 * long temporary line, takes the midpoint of the first two crossings and stores the result in the
 * LISP symbol $CEN. The row command offsets the guide in 3-unit steps on both sides, splits each
 * offset where it crosses the boundary and redraws the inside pieces as new polylines. Each
 * command works in its own transaction and commits only if no exception escapes the try block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace MELROVAN
{
	public partial class Form1 : Form
	{
		#region CENTRO 
		/// <summary>
		/// Handles each selected polyline in turn and overwrites $CEN each time, so after a
		/// multi-object selection the symbol holds only the last polyline's result. A point is
		/// drawn for every polyline that has crossings. On an exception the message goes to the
		/// command line and the transaction is never committed, so its changes are rolled back when
		/// it is disposed.
		/// </summary>
		[CommandMethod("ctd")]
		public void ctd()
		{
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Database db = document.Database;
			Editor editor = document.Editor;
			using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				try
				{
					PromptSelectionOptions prso = new PromptSelectionOptions();
					prso.SingleOnly = false;
					prso.SinglePickInSpace = true;
					PromptSelectionResult prompt;
					prompt = editor.GetSelection(prso, new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
					if (prompt.Status == PromptStatus.OK)
					{
						BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
						BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
						var selectionSet = prompt.Value;
						for (int i = 0; i < selectionSet.Count; i++)
						{
							ObjectId objectid = prompt.Value.GetObjectIds()[i];
							Polyline pc = transaction.GetObject(objectid, OpenMode.ForWrite) as Polyline;
							// This is the vertex average, not the area centroid; it seeds the
							// search line and is also the fallback result.
							Point3d centroid = FindCentroid(pc);
							Point3d nearpoint = pc.GetClosestPointTo(centroid, false);
							double angnorth = angpts(new Point2d(centroid.X, centroid.Y), new Point2d(nearpoint.X, nearpoint.Y));
							// 10e6 equals 10,000,000, and the two PolarPoints calls use angles
							// that differ by π.
							Point2d start = PolarPoints(new Point2d(centroid.X, centroid.Y), angnorth, 10e6);
							Point2d end = PolarPoints(new Point2d(centroid.X, centroid.Y), (angnorth - Math.PI), 10e6);

							Point3dCollection cp = new Point3dCollection();

							// The polyline returned by CriaEstaca only serves to find crossings
							// with the shape and is erased right after IntersectWith.
							ObjectId objectid_estaca = CriaEstaca(start, end, Autodesk.AutoCAD.Colors.Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));
							Polyline pmedida = transaction.GetObject(objectid_estaca, OpenMode.ForWrite) as Polyline;

							// OnBothOperands keeps only crossings that lie on both the shape and
							// the temporary line, with neither one extended.
							pc.IntersectWith(pmedida, Intersect.OnBothOperands, cp, IntPtr.Zero, IntPtr.Zero);
							pmedida.Erase();
							if (cp.Count > 0)
							{
								// With an even count the first two crossings are averaged; for
								// example, crossings (10,0) and (10,10) give $CEN = (10 5 0). An
								// odd count falls back to the vertex average.
								if (cp.Count % 2 == 0)
								{
									Point3d sCen = new Point3d(Convert.ToDouble((cp[0].X + cp[1].X) / 2), Convert.ToDouble((cp[0].Y + cp[1].Y) / 2), Convert.ToDouble(0));
									// $CEN is a three-element LISP list of reals (x y 0), which
									// LISP code can read after the command ends.
									document.SetLispSymbol("$CEN", new TypedValue[] { new TypedValue((int)LispDataType.ListBegin), new TypedValue((int)LispDataType.Double, sCen.X), new TypedValue((int)LispDataType.Double, sCen.Y), new TypedValue((int)LispDataType.Double, 0), new TypedValue((int)LispDataType.ListEnd) });
									CriaPonto(sCen);
								}
								else
								{
									Point3d pontoCentroide = centroid;
									document.SetLispSymbol("$CEN", new TypedValue[] { new TypedValue((int)LispDataType.ListBegin), new TypedValue((int)LispDataType.Double, pontoCentroide.X), new TypedValue((int)LispDataType.Double, pontoCentroide.Y), new TypedValue((int)LispDataType.Double, 0), new TypedValue((int)LispDataType.ListEnd) });
									CriaPonto(pontoCentroide);
								}
							}
							else
							{
								// With no crossings $CEN becomes (0 0 0) and no point is created
								// for this polyline.
								document.SetLispSymbol("$CEN", new TypedValue[] { new TypedValue((int)LispDataType.ListBegin), new TypedValue((int)LispDataType.Double, 0), new TypedValue((int)LispDataType.Double, 0), new TypedValue((int)LispDataType.Double, 0), new TypedValue((int)LispDataType.ListEnd) });
							}

						}
					}
					transaction.Commit();
				}
				catch (System.Exception ex)
				{
					editor.WriteMessage(ex.Message);
				}
			}
		}

		/// <summary>
		/// Places a point at the vertex average of the first selected polyline only, ignoring any
		/// others in the selection. Any exception aborts the transaction without a message.
		/// </summary>
		[CommandMethod("k93646397")]
		public void pecacentroide()
		{
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Database db = document.Database;
			Editor editor = document.Editor;
			using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				try
				{
					PromptSelectionOptions prso = new PromptSelectionOptions();
					prso.SingleOnly = false;
					prso.SinglePickInSpace = true;
					PromptSelectionResult prompt;
					prompt = editor.GetSelection(prso, new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
					if (prompt.Status == PromptStatus.OK)
					{
						ObjectId objectidpc = prompt.Value.GetObjectIds()[0];
						Polyline pc = transaction.GetObject(objectidpc, OpenMode.ForWrite) as Polyline;
						CriaPonto(FindCentroid(pc));
					}
					transaction.Commit();
				}
				catch
				{
					transaction.Abort();
				}
			}
		}

		/// <summary>
		/// Returns the plain mean of the vertices with Z = 0, ignoring bulges, so unevenly spaced
		/// vertices pull the result. For example, (0,0),(4,0),(4,1),(4,2),(0,2) give (2.4, 1, 0),
		/// although the rectangle's area centre is (2, 1). With no vertices both divisions are 0/0,
		/// so X and Y come out NaN rather than throwing.
		/// </summary>
		public Point3d FindCentroid(Polyline lwp)
		{
			double xc = 0;
			double yc = 0;
			Point3d centroid = new Point3d();
			// This transaction is never committed, but only reads happen inside it, so disposing
			// it undoes nothing.
			using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				try
				{
					Point2dCollection vertices = new Point2dCollection();
					for (int i = 0; i < lwp.NumberOfVertices; i++)
					{
						vertices.Add(lwp.GetPoint2dAt(i));
					}
					foreach (Point2d point in vertices)
					{
						xc += point.X;
						yc += point.Y;
					}

					centroid = new Point3d(xc / vertices.Count, yc / vertices.Count, 0);
				}
				catch { }
			}
			return centroid;
		}
		#endregion

		#region OFFSET
		/// <summary>
		/// Asks first for the boundary polylines and then for a guide polyline, of which only the
		/// first picked object is used. For each boundary, rows are generated at offsets 3, 6, 9 …
		/// on both sides of the guide until the offsets stop crossing the boundary. Errors are
		/// written to the command line and leave the transaction uncommitted.
		/// </summary>
		[CommandMethod("k076037")]
		public void ofcover()
		{
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Database db = document.Database;
			Editor editor = document.Editor;
			using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				try
				{
					PromptSelectionOptions prso = new PromptSelectionOptions();
					prso.SingleOnly = false;
					prso.SinglePickInSpace = true;
					PromptSelectionResult prompt;
					//SELECIONA TALHAO
					prompt = editor.GetSelection(prso, new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
					if (prompt.Status == PromptStatus.OK)
					{
						//SELECIONA PLANATIO
						PromptSelectionResult prompt2;
						prompt2 = editor.GetSelection(prso, new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
						if (prompt2.Status == PromptStatus.OK)
						{
							BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
							BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
							List<ObjectId> estacasId = new List<ObjectId>();
							var selectionSet = prompt.Value;
							var selectionSet2 = prompt2.Value;
							ObjectId objectidpc = selectionSet.GetObjectIds()[0];
							Polyline pc = transaction.GetObject(objectidpc, OpenMode.ForWrite) as Polyline;
							ObjectId objectidplantio = selectionSet2.GetObjectIds()[0];
							Polyline plantio = transaction.GetObject(objectidplantio, OpenMode.ForWrite) as Polyline;
							// This value is both the first offset distance and the spacing between
							// successive rows.
							double offset = 3;
							for (int j = 0; j < selectionSet.Count; j++)
							{
								pc = transaction.GetObject(selectionSet.GetObjectIds()[j], OpenMode.ForWrite) as Polyline;
								double drawnOffsetDistance = offset;
								bool DrawnCurveGenerator = false;
								bool InvertedCurveGenerator = false;
								bool ptsplanequal = true;
								// The loop ends only when, on one side, an offset without
								// crossings follows offsets that had them, while the other side's
								// flag is already clear; so stopping requires some offset to have
								// crossed the boundary first. Example: guide y=0 from x=0 to 100,
								// boundary x 10..90, y −7..7. Rows are drawn at 3 and 6 on each
								// side. At 9 the first side clears its flag, then the second does,
								// and the loop stops.
								while (ptsplanequal)
								{
									// GetOffsetCurves can return several curves for one distance;
									// each is handled separately and stays in the database only
									// while it is being split.
									var DrawnCurves = plantio.GetOffsetCurves(Convert.ToDouble(drawnOffsetDistance));

									List<List<Point3d>> Draw_IntersectPts = new List<List<Point3d>>();

									foreach (Entity Draw_Curve in DrawnCurves)
									{
										Point3dCollection cpplantio = new Point3dCollection();
										// ExtendArgument extends the offset curve, so crossings
										// may lie beyond its ends; the catch block below handles
										// such points.
										pc.IntersectWith(Draw_Curve, Intersect.ExtendArgument, cpplantio, IntPtr.Zero, IntPtr.Zero);
										if (cpplantio.Count > 0)
										{
											Point3dCollection ptscol1 = new Point3dCollection();
											Point3d originalpt = new Point3d(0, 0, 0);
											foreach (Point3d pt in cpplantio)
											{
												// Drops exact duplicates and any point within 0.01
												// of the previously kept one. The reference starts
												// at the origin, so a crossing within 0.01 of (0,0)
												// is dropped too.
												if (!ptscol1.Contains(pt) && originalpt.DistanceTo(pt) > 0.01)
												{
													ptscol1.Add(pt);
													originalpt = pt;
												}
											}
											cpplantio = ptscol1;
											DrawnCurveGenerator = true;
											// The curve is added to model space so that it gets an
											// ObjectId and can be reopened for write as a
											// Polyline.
											blockTableRecord.AppendEntity(Draw_Curve);
											transaction.AddNewlyCreatedDBObject(Draw_Curve, true);
											ObjectId objectId1 = Draw_Curve.ObjectId;
											Polyline poly1 = objectId1.GetObject(OpenMode.ForWrite) as Polyline;
											for (int i = 0; i < cpplantio.Count; i++)
											{
												try
												{
													double brkLine1 = poly1.GetParameterAtPoint(cpplantio[i]);
													// A crossing at parameter 2.4 lies on segment 2, so
													// it becomes vertex 3, between the old vertices 2
													// and 3; the parameter is recomputed for each
													// crossing after earlier insertions.
													poly1.AddVertexAt(Convert.ToInt32(Math.Truncate(brkLine1)) + 1, new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
												}
												catch
												{
													// When the crossing lies beyond the curve's ends,
													// the nearest point on the curve itself is used
													// instead. Insertion goes before that segment, or
													// after the last one at the end parameter.
													Point3d nearlinept1 = poly1.GetClosestPointTo(cpplantio[i], false);
													double s1 = poly1.GetParameterAtPoint(nearlinept1);

													if (s1 != poly1.EndParam)
													{
														poly1.AddVertexAt(Convert.ToInt32(Math.Truncate(s1)), new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
													}
													else
													{
														poly1.AddVertexAt(Convert.ToInt32(Math.Truncate(s1)) + 1, new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
													}
												}
											}
											List<Point3d> Draw_CurvePts = new List<Point3d>();
											for (int p = 0; p < poly1.NumberOfVertices; p++)
											{
												Draw_CurvePts.Add(poly1.GetPoint3dAt(p));
											}
											// Crossings are taken in pairs (0,1), (2,3) …, each
											// pair bounding one row. With an odd count, the lookup
											// of index l+1 for the last crossing fails inside the
											// try for every vertex, so no row is drawn for it.
											for (int l = 0; l < cpplantio.Count; l += 2)
											{
												List<Point3d> li_pts = new List<Point3d>();
												foreach (Point3d mpt in Draw_CurvePts)
												{
													try
													{
														// A vertex belongs to the row when its distance
														// along the curve lies between the two crossings'
														// distances, inclusive. Because the crossings were
														// just inserted as vertices, both ends of the row
														// are included.
														double ptdist1 = poly1.GetDistAtPoint(poly1.GetClosestPointTo(mpt, true));
														double Draw_Pt1_dist = poly1.GetDistAtPoint(cpplantio[l + 0]);
														double Draw_Pt2_dist = poly1.GetDistAtPoint(cpplantio[l + 1]);
														// Ordering the two distances makes the range test
														// independent of which crossing comes first along
														// the curve.
														if (Draw_Pt1_dist > Draw_Pt2_dist)
														{
															double pt = Draw_Pt1_dist;
															Draw_Pt1_dist = Draw_Pt2_dist;
															Draw_Pt2_dist = pt;
														}

														if (ptdist1 >= Draw_Pt1_dist && ptdist1 <= Draw_Pt2_dist)
														{
															li_pts.Add(mpt);
														}
													}
													catch { }
												}

												// A row needs at least two vertices. Its layer name
												// is read from the LISP symbol NOM_LAY_PLANTIO and
												// upper-cased for every row drawn.
												if (li_pts.Count > 1)
												{
													CriaPolilinhaLayer(li_pts, 1, document.GetLispSymbol("NOM_LAY_PLANTIO").ToString().ToUpper());
												}
											}
											try
											{
												// The temporary offset curve is erased once its rows
												// have been drawn; failures here are ignored.
												Draw_Curve.Erase();
											}
											catch { }
										}
										else if (DrawnCurveGenerator)
										{
											// A curve without crossings after curves that had them
											// means this side has moved past the boundary.
											DrawnCurveGenerator = false;
											if (!DrawnCurveGenerator && !InvertedCurveGenerator)
											{
												ptsplanequal = false;
											}
										}
									}

									// The negated distance gives curves on the guide's other side,
									// which are processed the same way as the first side.
									var InvertedCurves = plantio.GetOffsetCurves(Convert.ToDouble(drawnOffsetDistance) * -1);

									foreach (Entity Inverted_Curve in InvertedCurves)
									{
										Point3dCollection cpplantio = new Point3dCollection();
										pc.IntersectWith(Inverted_Curve, Intersect.ExtendArgument, cpplantio, IntPtr.Zero, IntPtr.Zero);
										if (cpplantio.Count > 0)
										{
											Point3dCollection ptscol1 = new Point3dCollection();
											Point3d originalpt = new Point3d(0, 0, 0);
											foreach (Point3d pt in cpplantio)
											{
												if (!ptscol1.Contains(pt) && originalpt.DistanceTo(pt) > 0.01)
												{
													ptscol1.Add(pt);
													originalpt = pt;
												}
											}
											cpplantio = ptscol1;
											InvertedCurveGenerator = true;
											blockTableRecord.AppendEntity(Inverted_Curve);
											transaction.AddNewlyCreatedDBObject(Inverted_Curve, true);
											ObjectId objectId2 = Inverted_Curve.ObjectId;
											Polyline poly2 = objectId2.GetObject(OpenMode.ForWrite) as Polyline;
											for (int i = 0; i < cpplantio.Count; i++)
											{
												try
												{
													double brkLine2 = poly2.GetParameterAtPoint(cpplantio[i]);
													poly2.AddVertexAt(Convert.ToInt32(Math.Truncate(brkLine2)) + 1, new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
												}
												catch
												{
													Point3d nearlinept2 = poly2.GetClosestPointTo(cpplantio[i], false);
													double s2 = poly2.GetParameterAtPoint(nearlinept2);

													if (s2 != poly2.EndParam)
													{
														poly2.AddVertexAt(Convert.ToInt32(Math.Truncate(s2)), new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
													}
													else
													{
														poly2.AddVertexAt(Convert.ToInt32(Math.Truncate(s2)) + 1, new Point2d(cpplantio[i].X, cpplantio[i].Y), 0, 0, 0);
													}
												}
											}
											List<Point3d> Inverted_CurvePts = new List<Point3d>();
											for (int p = 0; p < poly2.NumberOfVertices; p++)
											{
												Inverted_CurvePts.Add(poly2.GetPoint3dAt(p));
											}
											for (int l = 0; l < cpplantio.Count; l += 2)
											{
												List<Point3d> li_pts = new List<Point3d>();
												foreach (Point3d mpt in Inverted_CurvePts)
												{
													try
													{
														double ptdist2 = poly2.GetDistAtPoint(poly2.GetClosestPointTo(mpt, true));
														double Draw_Pt1_dist = poly2.GetDistAtPoint(cpplantio[l + 0]);
														double Draw_Pt2_dist = poly2.GetDistAtPoint(cpplantio[l + 1]);
														if (Draw_Pt1_dist > Draw_Pt2_dist)
														{
															double pt = Draw_Pt1_dist;
															Draw_Pt1_dist = Draw_Pt2_dist;
															Draw_Pt2_dist = pt;
														}

														if (ptdist2 >= Draw_Pt1_dist && ptdist2 <= Draw_Pt2_dist)
														{
															li_pts.Add(mpt);
														}
													}
													catch { }
												}

												if (li_pts.Count > 1)
												{
													CriaPolilinhaLayer(li_pts, 1, document.GetLispSymbol("NOM_LAY_PLANTIO").ToString().ToUpper());
												}
											}
											try
											{
												Inverted_Curve.Erase();
											}
											catch { }
										}
										else if (InvertedCurveGenerator)
										{
											InvertedCurveGenerator = false;
											if (!DrawnCurveGenerator && !InvertedCurveGenerator)
											{
												ptsplanequal = false;
											}
										}
									}
									// Both sides advance together by the same 3-unit step on each
									// pass.
									drawnOffsetDistance += offset;
								}
							}
						}
					}
					transaction.Commit();
				}
				catch (System.Exception ex)
				{
					editor.WriteMessage(ex.Message);
				}
			}
		}


		/// <summary>
		/// Computes a shoelace sum over all edges, including the closing edge from the last vertex
		/// to the first, with the sign reversed from the usual x_i·y_(i+1) − x_(i+1)·y_i form.
		/// Counterclockwise vertices give a negative result and clockwise ones a positive result;
		/// for example, (0,0),(1,0),(1,1),(0,1) gives −1. Bulges are ignored, so arc segments count
		/// as straight chords. With no vertices, GetPoint2dAt(-1) fails.
		/// </summary>
		private double GetAreaDMD(Polyline oPoly)
		{
			int i;
			int j;
			double area = 0;

			j = oPoly.NumberOfVertices - 1;                 // The last vertex is the 'previous' one to the first

			for (i = 0; i < oPoly.NumberOfVertices - 1; i++)
			{
				area = (area - (oPoly.GetPoint2dAt(i).X * oPoly.GetPoint2dAt(i + 1).Y));
				area = (area + (oPoly.GetPoint2dAt(i).Y * oPoly.GetPoint2dAt(i + 1).X));
			}
			area = (area - (oPoly.GetPoint2dAt(oPoly.NumberOfVertices - 1).X * oPoly.GetPoint2dAt(0).Y));
			area = (area + (oPoly.GetPoint2dAt(oPoly.NumberOfVertices - 1).Y * oPoly.GetPoint2dAt(0).X));
			return area / 2;
		}
		#endregion
	}
}
