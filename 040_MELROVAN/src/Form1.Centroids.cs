/*
 * Adds lightweight polylines and points to the active drawing and finds an interior point for
 * selected closed outlines. CriaEstaca and CriaPontoLayer each open and commit their own
 * transaction, so the two commands call them while their own per-polyline transaction is still
 * open, and then reopen the new line through that outer transaction to set its elevation and erase
 * it. Both commands average an outline's distinct vertices, cast a long probe line from that mean,
 * and use the midpoint of the first two crossings. k6370 drops a point on the outline's layer, and
 * k600 writes the result to the LISP symbol TMPCEN.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Draws a two-vertex polyline from P1 to P2 in model space and returns its id. Any
		/// exception yields ObjectId.Null; the callers here pass that id straight to GetObject,
		/// which then throws into their own catch.
		/// </summary>
		public static ObjectId CriaEstaca(Point2d P1, Point2d P2, Color COR)
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			try
			{
				using Transaction transaction = database.TransactionManager.StartTransaction();
				BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
				using Polyline polyline = new Polyline();
				polyline.AddVertexAt(0, P1, 0.0, 0.0, 0.0);
				polyline.AddVertexAt(1, P2, 0.0, 0.0, 0.0);
				polyline.Color = COR;
				blockTableRecord.AppendEntity(polyline);
				transaction.AddNewlyCreatedDBObject(polyline, true);
				transaction.Commit();
				return polyline.ObjectId;
			}
			catch
			{
				return ObjectId.Null;
			}
		}

		/// <summary>
		/// Draws an open polyline through LPTS in list order and returns 1.0 when it is committed,
		/// or 0.0 if any step throws.
		/// </summary>
		public static double DesPoly(List<Point2d> LPTS)
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			try
			{
				using Transaction transaction = database.TransactionManager.StartTransaction();
				BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
				using Polyline polyline = new Polyline();
				for (int i = 0; i < LPTS.Count; i++)
				{
					polyline.AddVertexAt(i, LPTS[i], 0.0, 0.0, 0.0);
				}
				blockTableRecord.AppendEntity(polyline);
				transaction.AddNewlyCreatedDBObject(polyline, true);
				transaction.Commit();
				return 1.0;
			}
			catch
			{
				return 0.0;
			}
		}

		[CommandMethod("Test")]
		public void Test()
		{
			// Draws a three-point polyline whose first segment is straight and whose second
			// segment is an arc.
			Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
			Database database = mdiActiveDocument.Database;
			Editor editor = mdiActiveDocument.Editor;
			PromptPointOptions promptPointOptions = new PromptPointOptions("\nFirst point: ");
			PromptPointResult pointResult = editor.GetPoint(promptPointOptions);
			if (pointResult.Status != PromptStatus.OK)
			{
				return;
			}
			Point3d point = pointResult.Value;
			promptPointOptions.Message = "\nSecond point: ";
			// The second and third prompts show a rubber band from the previously picked point.
			promptPointOptions.BasePoint = point;
			promptPointOptions.UseBasePoint = true;
			pointResult = editor.GetPoint(promptPointOptions);
			if (pointResult.Status != PromptStatus.OK)
			{
				return;
			}
			Point3d point2 = pointResult.Value;
			promptPointOptions.Message = "\nThird point: ";
			promptPointOptions.BasePoint = point2;
			pointResult = editor.GetPoint(promptPointOptions);
			if (pointResult.Status != PromptStatus.OK)
			{
				return;
			}
			Point3d point3 = pointResult.Value;
			// The picked points are flattened onto the XY plane before the angles are measured, so
			// any Z is dropped.
			Plane plane = new Plane(Point3d.Origin, Vector3d.ZAxis);
			Point2d point2d = point.Convert2d(plane);
			Point2d point2d2 = point2.Convert2d(plane);
			Point2d point2d3 = point3.Convert2d(plane);
			double angle = point2d.GetVectorTo(point2d2).Angle;
			// The bulge is the tangent of half the turn between the two segment directions. For
			// example, with (0,0), (10,0) and (10,10) the angles are 0 and π/2, so the bulge is
			// tan(π/4) = 1.
			double bulge = Math.Tan(((point2d2.GetVectorTo(point2d3).Angle - angle) / 2.0));
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
				using (Polyline polyline = new Polyline())
				{
					polyline.AddVertexAt(0, point2d, 0.0, 0.0, 0.0);
					// A bulge stored on vertex 1 shapes the segment from vertex 1 to vertex 2.
					polyline.AddVertexAt(1, point2d2, bulge, 0.0, 0.0);
					polyline.AddVertexAt(2, point2d3, 0.0, 0.0, 0.0);
					// GetPoint returns UCS coordinates, so the finished polyline is mapped through
					// the current UCS matrix to land where the user picked.
					polyline.TransformBy(editor.CurrentUserCoordinateSystem);
					blockTableRecord.AppendEntity(polyline);
					transaction.AddNewlyCreatedDBObject(polyline, true);
				}
				transaction.Commit();
			}
		}

		public static void CriaPontoLayer(Point3d PT, string LAYER)
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
				// The point is copied into a fresh Point3d before the DBPoint is built.
				using (DBPoint dBPoint = new DBPoint(new Point3d(PT.X, PT.Y, PT.Z)))
				{
					dBPoint.Layer = LAYER;
					blockTableRecord.AppendEntity(dBPoint);
					transaction.AddNewlyCreatedDBObject(dBPoint, true);
				}
				// These database-wide point display settings are rewritten on every call, so they
				// affect every point in the drawing.
				database.Pdmode = 34;
				database.Pdsize = 1.0;
				transaction.Commit();
			}
		}

		[CommandMethod("k6370")]
		public static void centroides()
		{
			Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
			Editor editor = mdiActiveDocument.Editor;
			Database database = mdiActiveDocument.Database;
			PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions();
			promptSelectionOptions.SingleOnly = false;
			promptSelectionOptions.SinglePickInSpace = true;
			// Only lightweight polylines can be selected.
			TypedValue[] filterlist = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
			SelectionFilter filter = new SelectionFilter(filterlist);
			PromptSelectionResult selection = editor.GetSelection(promptSelectionOptions, filter);
			List<Point2d> list2 = default(List<Point2d>);
			if (selection.Status != PromptStatus.OK)
			{
				return;
			}
			SelectionSet value = selection.Value;
			// Each polyline gets its own transaction, so an exception on one aborts only that
			// polyline's work.
			for (int i = 0; i < value.Count; i++)
			{
				Transaction transaction = database.TransactionManager.StartTransaction();
				using (transaction)
				{
					try
					{
						ObjectId objectId = value.GetObjectIds()[i];
						if (transaction.GetObject(objectId, OpenMode.ForRead) is Polyline polyline)
						{
							double num = 0.0;
							list2 = new List<Point2d>();
							double num2 = 0.0;
							double num3 = 0.0;
							for (int j = 0; j < polyline.NumberOfVertices; j++)
							{
								Point2d pt = polyline.GetPoint2dAt(j);
								// Repeated vertices, such as a start point repeated at the end,
								// are counted once so they do not pull the mean.
								if (!list2.Contains(pt))
								{
									list2.Add(pt);
									num2 += pt.X;
									num3 += pt.Y;
									num += 1.0;
								}
							}
							// At least four distinct vertices are required; a triangle is skipped.
							// A 10 by 10 square with corners (0,0), (10,0), (10,10) and (0,10)
							// passes, with a mean of (5,5).
							if (num > 3.0)
							{
								Point3dCollection point3dCollection = new Point3dCollection();
								Point2d pointps = new Point2d(num2 / num, num3 / num);
								double elevation = polyline.Elevation;
								string layer = polyline.Layer;
								// The probe runs from the mean to the point PolarPoints gives for
								// angle π/4 and distance 100000.
								ObjectId objectId2 = CriaEstaca(pointps, PolarPoints(pointps, Math.PI / 4.0, 100000.0), Color.FromRgb(0, byte.MaxValue, 0));
								Polyline polyline2 = transaction.GetObject(objectId2, OpenMode.ForWrite) as Polyline;
								// The probe is moved to the outline's elevation before the
								// intersection test, so both lie in the same plane.
								polyline2.Elevation = elevation;
								polyline.IntersectWith(polyline2, Intersect.OnBothOperands, point3dCollection, IntPtr.Zero, IntPtr.Zero);
								// The probe only serves the intersection test and is erased in the
								// outer transaction.
								polyline2.Erase();
								// An even count takes the midpoint of the first two crossings. A
								// count of zero is also even, and then the indexing throws and
								// this polyline's transaction is aborted.
								if (point3dCollection.Count % 2 == 0)
								{
									CriaPontoLayer(new Point3d((point3dCollection[0].X + point3dCollection[1].X) / 2.0, (point3dCollection[0].Y + point3dCollection[1].Y) / 2.0, elevation), layer);
								}
								else
								{
									// With an odd number of crossings, the vertex mean itself is
									// used.
									CriaPontoLayer(new Point3d(pointps.X, pointps.Y, elevation), layer);
								}
							}
						}
						transaction.Commit();
					}
					catch
					{
						transaction.Abort();
					}
				}
			}
		}

		[CommandMethod("k600")]
		public static void coordcentroide()
		{
			Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
			Editor editor = mdiActiveDocument.Editor;
			Database database = mdiActiveDocument.Database;
			PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions();
			promptSelectionOptions.SingleOnly = false;
			promptSelectionOptions.SinglePickInSpace = true;
			TypedValue[] filterlist = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
			SelectionFilter filter = new SelectionFilter(filterlist);
			PromptSelectionResult selection = editor.GetSelection(promptSelectionOptions, filter);
			// list2 is reassigned for each polyline, so vertex de-duplication never spans two
			// outlines.
			List<Point2d> list2 = default(List<Point2d>);
			if (selection.Status != PromptStatus.OK)
			{
				return;
			}
			SelectionSet value = selection.Value;
			for (int i = 0; i < value.Count; i++)
			{
				Transaction transaction = database.TransactionManager.StartTransaction();
				using (transaction)
				{
					try
					{
						ObjectId objectId = value.GetObjectIds()[i];
						if (transaction.GetObject(objectId, OpenMode.ForRead) is Polyline polyline)
						{
							double num = 0.0;
							list2 = new List<Point2d>();
							double num2 = 0.0;
							double num3 = 0.0;
							for (int j = 0; j < polyline.NumberOfVertices; j++)
							{
								Point2d pt = polyline.GetPoint2dAt(j);
								if (!list2.Contains(pt))
								{
									list2.Add(pt);
									num2 += pt.X;
									num3 += pt.Y;
									num += 1.0;
								}
							}
							if (num > 3.0)
							{
								Point3dCollection point3dCollection = new Point3dCollection();
								Point3dCollection point3dCollection2 = new Point3dCollection();
								Point2d pointps = new Point2d(num2 / num, num3 / num);
								double elevation = polyline.Elevation;
								// The first probe is a long line through the mean, with ends that
								// PolarPoints gives for angle π and distances -100000 and 100000.
								ObjectId objectId2 = CriaEstaca(PolarPoints(pointps, Math.PI, 0.0 - 100000.0), PolarPoints(pointps, Math.PI, 100000.0), Color.FromRgb(0, byte.MaxValue, 0));
								Polyline polyline2 = transaction.GetObject(objectId2, OpenMode.ForWrite) as Polyline;
								polyline2.Elevation = elevation;
								polyline.IntersectWith(polyline2, Intersect.OnBothOperands, point3dCollection, IntPtr.Zero, IntPtr.Zero);
								polyline2.Erase();
								// A half-ray from the mean point toward -X. Like the full line,
								// it is moved to the outline's elevation.
								ObjectId objectId3 = CriaEstaca(pointps, PolarPoints(pointps, Math.PI, 100000.0), Color.FromRgb(0, byte.MaxValue, 0));
								Polyline polyline3 = transaction.GetObject(objectId3, OpenMode.ForWrite) as Polyline;
								polyline3.Elevation = elevation;
								polyline.IntersectWith(polyline3, Intersect.OnBothOperands, point3dCollection2, IntPtr.Zero, IntPtr.Zero);
								polyline3.Erase();
								// The half-ray's crossings are preferred when their count is even;
								// otherwise the full line's first two crossings are used. Fewer
								// than two crossings in the collection that is chosen makes the
								// indexing throw, and the catch aborts.
								Point3d point3d = ((point3dCollection2.Count % 2 == 0) ? new Point3d((point3dCollection2[0].X + point3dCollection2[1].X) / 2.0, (point3dCollection2[0].Y + point3dCollection2[1].Y) / 2.0, elevation) : new Point3d((point3dCollection[0].X + point3dCollection[1].X) / 2.0, (point3dCollection[0].Y + point3dCollection[1].Y) / 2.0, elevation));
								// This builds the LISP list (x y 0.0). Z is always 0.
								TypedValue[] resbuf = new TypedValue[5];
								resbuf.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);
								resbuf.SetValue(new TypedValue((int)LispDataType.Double, point3d.X), 1);
								resbuf.SetValue(new TypedValue((int)LispDataType.Double, point3d.Y), 2);
								resbuf.SetValue(new TypedValue((int)LispDataType.Double, 0), 3);
								resbuf.SetValue(new TypedValue((int)LispDataType.ListEnd), 4);
								// TMPCEN is overwritten for each qualifying polyline, so after a
								// multi-selection it holds the value from the last one processed.
								mdiActiveDocument.SetLispSymbol("TMPCEN", resbuf);
							}
						}
						transaction.Commit();
					}
					catch
					{
						transaction.Abort();
					}
				}
			}
		}
	}
}
