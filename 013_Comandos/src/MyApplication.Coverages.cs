/*
 * Builds rectangular "coverage" polygons in AutoCAD Map, either along a chain of selected points
 * (k9611) or along each selected lightweight polyline (k9611b), and also reads and copies Object
 * Data (OD) records. Both coverage commands turn each pair of consecutive positions into a
 * segment. Each end of the segment is offset perpendicular to it by half the strip width. The four
 * offset corners are drawn as a polyline through the DRENAGEM helpers. Consecutive quads reuse the
 * previous end corners, so adjacent strips share an edge. k9611 also pairs each source point with
 * its new polygon and writes their handles to a text file, and LeOD2dbl can supply a per-point
 * width from OD.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Gis.Map;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Comandos;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace Comandos
{
	public partial class Comandos
	{
		public sealed partial class MyApplication : Autodesk.AutoCAD.Runtime.IExtensionApplication
		{
			/// <summary>
			/// RemoveTable command: looks up m_tableName among the active project's OD tables and
			/// reports whether the RemoveTable helper succeeded.
			/// </summary>
			[CommandMethod("RemoveTable")]
			public void CommandRemoveTable()
			{

				// Makes the code-page encodings from System.Text.Encoding.CodePages available to
				// the Encoding API.
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);


				try
				{
					// Get table
					Tables tables = HostMapApplicationServices.Application.ActiveProject.ODTables;
					// Returns early when the table is absent, so the RemoveTable helper only runs
					// for an existing table.
					if (!IsTableExisted(tables, m_tableName))
					{
						AcadEditor.WriteMessage("\r\n The table doesn't exist.");
						return;
					}

					// Remove table
					if (RemoveTable(tables, m_tableName))
						AcadEditor.WriteMessage("\r\n The table is removed successfully. ");
					else
						AcadEditor.WriteMessage("\r\n Failed to remove the ObjectData table. ");
				}
				catch (Autodesk.AutoCAD.Runtime.Exception ex)
				{
					// Only AutoCAD runtime exceptions are caught; the message goes to the command
					// line between the VB error-object calls.
					ProjectData.SetProjectError(ex);
					AcadEditor.WriteMessage(ex.Message);
					ProjectData.ClearProjectError();
				}
			}

			/// <summary>
			/// Coverage command for points: every selected point after the first closes a segment
			/// with the point selected before it.
			/// </summary>
			[CommandMethod("k9611")]
			public void PCV()
			{
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

				Autodesk.AutoCAD.Geometry.Point2d p1 ;
				Autodesk.AutoCAD.Geometry.Point2d p2 ;
				Autodesk.AutoCAD.Geometry.Point2d pInt1 = new Autodesk.AutoCAD.Geometry.Point2d();
				Autodesk.AutoCAD.Geometry.Point2d pInt2 = new Autodesk.AutoCAD.Geometry.Point2d();

				Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
				Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;


				Autodesk.AutoCAD.DatabaseServices.TypedValue[] StrTypes = new Autodesk.AutoCAD.DatabaseServices.TypedValue[1];
				// DXF code 0 with "POINT" limits the selection to point entities.
				StrTypes.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "POINT"), 0);  //Captura somente pontos

				// Filled two entries at a time, source point id first and new polyline id second;
				// the handle file writer reads it back in that even/odd pairing.
				List<Autodesk.AutoCAD.DatabaseServices.ObjectId> ids = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId> { };

				Autodesk.Gis.Map.ObjectData.Tables tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

				using (Autodesk.AutoCAD.DatabaseServices.Transaction Transaction = db.TransactionManager.StartTransaction())
				{
					try
					{
					
						Autodesk.AutoCAD.EditorInput.SelectionFilter SelectionFilter = new Autodesk.AutoCAD.EditorInput.SelectionFilter(StrTypes);
						
						// The selection is prompted first, then width, maximum distance and index,
						// and all three values are asked for before the selection status is
						// checked.
						Autodesk.AutoCAD.EditorInput.PromptSelectionResult PromptSelectionResultSSet = ed.GetSelection(SelectionFilter);

						Autodesk.AutoCAD.EditorInput.PromptDistanceOptions widthPrompt = new Autodesk.AutoCAD.EditorInput.PromptDistanceOptions("\nLargura das coverages: ");
						// A width of 0 switches to reading each segment's width from the point's
						// OD field number idx.
						double width = ed.GetDistance(widthPrompt).Value;
						double stripWidth = 0;

						Autodesk.AutoCAD.EditorInput.PromptDistanceOptions distancePrompt = new Autodesk.AutoCAD.EditorInput.PromptDistanceOptions("\nDistância Máxima entre Pontos: ");
						double d = ed.GetDistance(distancePrompt).Value;

						Autodesk.AutoCAD.EditorInput.PromptIntegerOptions indexPrompt = new Autodesk.AutoCAD.EditorInput.PromptIntegerOptions("\nIndex: ");
						// Field index into the first OD record of each point, used only when the
						// width is 0.
						int idx = ed.GetInteger(indexPrompt).Value;

						if (PromptSelectionResultSSet.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
						{
							Autodesk.AutoCAD.EditorInput.SelectionSet acSSet = PromptSelectionResultSSet.Value;

							Autodesk.AutoCAD.DatabaseServices.DBPoint Dbpoint1 = new Autodesk.AutoCAD.DatabaseServices.DBPoint();
							Autodesk.AutoCAD.DatabaseServices.DBPoint Dbpoint2 = new Autodesk.AutoCAD.DatabaseServices.DBPoint();

							// True means the next accepted segment starts a new strip, so its
							// start corners are computed from its start point instead of reused.
							bool primeiro = true;

							// Points are visited in selection-set order, so the strip follows that
							// order and not any spatial sorting.
							for (int i = 0; i <= (acSSet.Count - 1); i++)
							{
								if (width == 0)
								{
									// The width comes from the segment's end point, the current
									// point.
									stripWidth = LeOD2dbl(tables, acSSet[i].ObjectId, idx);
								}
								else 
								{
									stripWidth = width;
								}

								List<Point3d> coords = new List<Point3d> {};

								Dbpoint2 = (Autodesk.AutoCAD.DatabaseServices.DBPoint)Transaction.GetObject(acSSet[i].ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);


								// The first point only primes Dbpoint1; no polygon is made for it.
								if (i > 0)
								{

									double distance;
									double pline_ang;

									// Planar distance and direction of the segment; e.g. from
									// (0,0) to (3,4) gives distance 5 and angle atan2(4,3) ≈ 0.927
									// rad.
									distance = System.Math.Sqrt(System.Math.Pow(System.Math.Abs(Dbpoint2.Position.X - Dbpoint1.Position.X), 2) + System.Math.Pow(System.Math.Abs(Dbpoint2.Position.Y - Dbpoint1.Position.Y), 2));
									pline_ang = System.Math.Atan2((Dbpoint2.Position.Y - Dbpoint1.Position.Y), (Dbpoint2.Position.X - Dbpoint1.Position.X));


									// A segment longer than d, or of zero length, draws nothing
									// and breaks the strip, so the next accepted segment starts
									// fresh.
									if (distance <= d & distance > 0)
									{

										// Define 4 pontos para criar um poligono
										if (i == 1 | primeiro == true)
										{
											// Atan(1)*4/2 equals π/2, so the two start corners are
											// taken at the segment angle plus and minus 90°, at
											// half the strip width; for an angle of 0 the offsets
											// are at +π/2 and −π/2. A null result from PolarPoints
											// falls back to the origin point.
											p1 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint1.Position.X, Dbpoint1.Position.Y), pline_ang + (System.Math.Atan(1) * 4 / 2), stripWidth / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
											p2 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint1.Position.X, Dbpoint1.Position.Y), pline_ang - (System.Math.Atan(1) * 4 / 2), stripWidth / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
											primeiro = false;
										}
										else
										{
											// Reusing the previous end corners joins this quad to
											// the last one. At a bend the shared edge stays
											// perpendicular to the previous segment.
											p1 = pInt1;
											p2 = pInt2;
										}


										// End corners at the current point; they become the start
										// corners of the next segment if the chain continues.
										pInt1 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint2.Position.X, Dbpoint2.Position.Y), pline_ang + (System.Math.Atan(1) * 4 / 2), stripWidth / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
										pInt2 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint2.Position.X, Dbpoint2.Position.Y), pline_ang - (System.Math.Atan(1) * 4 / 2), stripWidth / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();


										// Corners go p1 → pInt1 → pInt2 → p2 and back to p1, so
										// the outline walks around the rectangle without crossing
										// itself.
										coords.Add(new Point3d(p1.X, p1.Y, 0));
										coords.Add(new Point3d(pInt1.X, pInt1.Y, 0));
										coords.Add(new Point3d(pInt2.X, pInt2.Y, 0));
										coords.Add(new Point3d(p2.X, p2.Y, 0));
										coords.Add(new Point3d(p1.X, p1.Y, 0));
										
										DRENAGEM.faz_poly_fechada(coords, "0");


										// Pega o ultimo item, ou seja, a polyline e adiciona as duas listas para gerar o arquivo de texto para pegar os handles
										ids.Add(acSSet[i].ObjectId);
										// EntLast is taken as the polyline that faz_poly_fechada
										// just created and is stored right after its source point.
										ids.Add(Autodesk.AutoCAD.Internal.Utils.EntLast());


									}
									else
									{
										primeiro = true;
									}

								}

								// Advances on every iteration, including rejected segments, so the
								// next segment always starts at this point.
								Dbpoint1 = Dbpoint2;

							}

						}

						Transaction.Commit();
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ed.WriteMessage(ex.ToString());
						Transaction.Abort();
						ProjectData.ClearProjectError();
					}

				};


				// Adiciona as listas de pares coverages em dois itens da lista relacional dos pares geradas no GIS
				using (Autodesk.AutoCAD.DatabaseServices.Transaction Transaction = db.TransactionManager.StartTransaction())
				{
					try
					{
						// Opens the handles file at a fixed path, overwriting it (append is
						// false), with Encoding.Default.
						System.IO.StreamWriter file = My.MyProject.Computer.FileSystem.OpenTextFileWriter("c:\\teltano\\agrocad\\data\\handles.txt", false, Encoding.Default);

						// The header is the number of pairs, e.g. 6 ids give 3.
						file.WriteLine((System.Math.Truncate((ids.Count) / 2d)).ToString());

						// Steps by two, so each iteration reads one point/polyline pair.
						for (int i = 0; i <= (ids.Count - 1); i = i+2)
						{
							// Writes one "pointHandle;polylineHandle" line for each pair with two
							// non-null ids. The header counts every pair, including any that are
							// skipped here.
							if ((!ids[i].IsNull) & (!ids[i + 1].IsNull))
							{
								file.WriteLine(ids[i].Handle.ToString() + ";" + ids[i + 1].Handle.ToString());
							}
						}
						file.Close();
						Transaction.Commit();
						return;
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ed.WriteMessage(ex.ToString());
						Transaction.Abort();
						ProjectData.ClearProjectError();
						return;
					}

				};

			}

			// Le um atributo com valor double de um item de od

			public double LeOD2dbl(Autodesk.Gis.Map.ObjectData.Tables tables, Autodesk.AutoCAD.DatabaseServices.ObjectId id1, int atr)
			{
				// Returns field atr of the first OD record attached to id1 as a double. Integer
				// fields are converted, Real fields are returned as is, and any other type, or an
				// entity with no records, gives 0.
				Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;



				double retorno = 0;

				using (Autodesk.AutoCAD.DatabaseServices.Transaction Transaction = db.TransactionManager.StartTransaction())
				{
					try
					{
						// Opens the records of id1 for reading across all tables. The using block
						// disposes them.
						using (Autodesk.Gis.Map.ObjectData.Records records = tables.GetObjectRecords(Convert.ToUInt32(0), id1, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
						{
							int idx = 0;
							try
							{
								if (records.Count > 0)
								{
									// Only the first record is read, whichever table it belongs
									// to.
									Autodesk.Gis.Map.ObjectData.Record record = records[idx];
									Autodesk.Gis.Map.ObjectData.Table table = tables[record.TableName];
									Autodesk.Gis.Map.ObjectData.FieldDefinitions fieldDefinitions = table.FieldDefinitions;
									Autodesk.Gis.Map.ObjectData.Record newRecord = Autodesk.Gis.Map.ObjectData.Record.Create();
									table.InitRecord(newRecord);
									string strName = fieldDefinitions[atr].Name;
									Autodesk.Gis.Map.Utilities.MapValue ival = record[atr];

									Autodesk.Gis.Map.Constants.DataType eType = ival.Type;
									// Only Integer and Real change retorno; a text or point field
									// leaves 0.
									switch (eType)
									{
										case Autodesk.Gis.Map.Constants.DataType.Integer:
											{
												retorno = Convert.ToDouble(ival.Int32Value); 
												break;
											}
										case Autodesk.Gis.Map.Constants.DataType.Real:
											{
												retorno = ival.DoubleValue;
												break;
											}
									}
								}
							}
							catch (Autodesk.AutoCAD.Runtime.Exception ex)
							{
								ProjectData.SetProjectError(ex);
								Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
								Transaction.Abort();
								ProjectData.ClearProjectError();
							}
						}
						// Runs after the inner handler too, so the transaction is committed even
						// when reading failed.
						Transaction.Commit();

					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						ProjectData.SetProjectError(ex);
						Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
						Transaction.Abort();
						ProjectData.ClearProjectError();
					}
				};
				return retorno;
			}


			// PCV nao consegue ler e setar os dados OD da pline original
			[CommandMethod("k9611b")]
			public void PCV2() 
			{
				// Coverage command for polylines: each selected lightweight polyline is sampled at
				// even spacing, and one quad is drawn per sampled segment.
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

				// Vertex das coverages
				Point2d p1;
				Point2d p2;
				Point2d pInt1 = new Point2d();
				Point2d pInt2 = new Point2d();

				Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
				Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

				using (Autodesk.AutoCAD.DatabaseServices.Transaction Transaction = db.TransactionManager.StartTransaction())
				{
					try
					{

						// Seleciona polylinhas
						// Pergunta a largura da pline central
						Autodesk.AutoCAD.DatabaseServices.TypedValue[] tvs = new Autodesk.AutoCAD.DatabaseServices.TypedValue[1];
						// DXF code 0 with "LWPOLYLINE" limits the selection; the class check below
						// confirms AcDbPolyline before casting.
						tvs.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);  //Captura somente polylines

						Autodesk.AutoCAD.EditorInput.SelectionFilter PromptSelectionResultOptions =	new Autodesk.AutoCAD.EditorInput.SelectionFilter(tvs);
		
						Autodesk.AutoCAD.EditorInput.PromptSelectionResult PromptSelectionResult = ed.GetSelection(PromptSelectionResultOptions);

						Autodesk.AutoCAD.EditorInput.PromptDistanceOptions widthPrompt = new Autodesk.AutoCAD.EditorInput.PromptDistanceOptions("\nLargura das coverages: ");
						double width = ed.GetDistance(widthPrompt).Value;

						Autodesk.AutoCAD.EditorInput.PromptDistanceOptions distancePrompt = new Autodesk.AutoCAD.EditorInput.PromptDistanceOptions("\nDistância entre Pontos: ");
						double d = ed.GetDistance(distancePrompt).Value;

						// Prompta para o usuario selecionar as pl
						if (PromptSelectionResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
						{

							Autodesk.AutoCAD.EditorInput.SelectionSet AcadSelectionSet = PromptSelectionResult.Value;

							Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection ids = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection(AcadSelectionSet.GetObjectIds());

							foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objId in ids)
							{
								if (objId.ObjectClass.Name.Equals("AcDbPolyline"))
								{

									// Nao precisa de uma transacao adicional
									Autodesk.AutoCAD.DatabaseServices.Polyline Polyline = Transaction.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;

									if (Polyline != null)
									{

										double i2 = 0;
										List<Point3d> arrPts = new List<Point3d> { };


										// Splits the length into the whole number of steps no
										// longer than d. E.g. a length of 100 with d = 30 gives
										// trunc(3.33) = 3 steps of 33.33, so samples fall at 0,
										// 33.3, 66.7 and 100.
										double distBla = Polyline.Length / System.Math.Truncate((Polyline.Length / d));

										// When d exceeds the length, the step count above is 0.
										// Using half the length gives three samples: start, middle
										// and end.
										if (d > Polyline.Length)
										{
											distBla = Polyline.Length / 2;
										}

										// Pega os pontos ao longo da Polyline
										while (i2 <= Polyline.Length + 0.1)
										{
											// Pega o ponto 3D da polyline e adiciona a lista de Pontos
											arrPts.Add(Polyline.GetPointAtDist(i2));

											// "o incremento de distancia do ponto"
											i2 += distBla;

											// A step that does not advance would repeat the same point forever.
											if (!(distBla > 0))
												break;
										}

										Point3d Dbpoint1 = new Point3d();
									
										Point3d Dbpoint2 = new Point3d();

										// Set false at the first segment and never reset here, so
										// every later segment of the same polyline reuses the
										// previous end corners.
										bool primeiro = true;

										for (int i = 0; i <= (arrPts.Count - 1); i++)
										{

											List<Point3d> coords = new List<Point3d> { };

											Dbpoint2 = arrPts[i];


											if (i > 0)
											{

												double pline_ang;

												// Direction of the chord between consecutive
												// samples, not the polyline's tangent, so arcs are
												// approximated by straight quads.
												pline_ang = System.Math.Atan2((Dbpoint2.Y - Dbpoint1.Y), (Dbpoint2.X - Dbpoint1.X));


												// Define 4 pontos para criar um poligono
												if (i == 1 | primeiro == true)
												{
													p1 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint1.X, Dbpoint1.Y), pline_ang + (System.Math.Atan(1) * 4 / 2), width / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
													p2 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint1.X, Dbpoint1.Y), pline_ang - (System.Math.Atan(1) * 4 / 2), width / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
													primeiro = false;
												}
												else
												{
													p1 = pInt1;
													p2 = pInt2;
												}


												pInt1 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint2.X, Dbpoint2.Y), pline_ang + (System.Math.Atan(1) * 4 / 2), width / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();
												pInt2 = DRENAGEM.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(Dbpoint2.X, Dbpoint2.Y), pline_ang - (System.Math.Atan(1) * 4 / 2), width / 2) ?? new Autodesk.AutoCAD.Geometry.Point2d();


												coords.Add(new Point3d(p1.X, p1.Y, 0));
												coords.Add(new Point3d(pInt1.X, pInt1.Y, 0));
												coords.Add(new Point3d(pInt2.X, pInt2.Y, 0));
												coords.Add(new Point3d(p2.X, p2.Y, 0));
												coords.Add(new Point3d(p1.X, p1.Y, 0));

												// Uses faz_poly rather than the closed variant, and
												// the new entities are not recorded for a handles
												// file.
												DRENAGEM.faz_poly(coords, "0");

											}

											Dbpoint1 = Dbpoint2;

										}
									}
								}
							}
						}


						// One commit covers every polyline processed by the command.
						Transaction.Commit();
						return;
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ed.WriteMessage(ex.ToString());
						Transaction.Abort();
						ProjectData.ClearProjectError();
						return;
					}

				};
			}


			// Copia dados OD de ObjectIs para outro
			public void CopiaOD(Autodesk.Gis.Map.ObjectData.Tables tables, Autodesk.AutoCAD.DatabaseServices.ObjectId id1, Autodesk.AutoCAD.DatabaseServices.ObjectId id2)
			{
				// Copies the first OD record of id1 into a new record of the same table attached
				// to id2, field by field according to each value's type.
				Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

				using (Autodesk.AutoCAD.DatabaseServices.Transaction Transaction = db.TransactionManager.StartTransaction())
				{
					try
					{

						// Reads the source records without opening them for write.
						using (Autodesk.Gis.Map.ObjectData.Records records = tables.GetObjectRecords(Convert.ToUInt32(0), id1, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
						{
							int index = 0;
							try
							{
								if (records.Count > 0)
								{

									Autodesk.Gis.Map.ObjectData.Record record = records[index];
									Autodesk.Gis.Map.ObjectData.Table table = tables[record.TableName];
									Autodesk.Gis.Map.ObjectData.FieldDefinitions fieldDefinitions = table.FieldDefinitions;

									// Cria valores para ser gravado no OD
									int nValue = 0;
									double dValue = 0;
									string sValue = null;

									// The new record is shaped by InitRecord from the source
									// table, so field indexes match the source record.
									Autodesk.Gis.Map.ObjectData.Record newRecord = Autodesk.Gis.Map.ObjectData.Record.Create();

									// Inicia record
									table.InitRecord(newRecord);
									// Loop nos campos
									int counter = 0;
									// Fields are visited by index 0..Count-1, and the same index
									// is used for the definitions, the source record and the new
									// record.
									int ultimo = record.Count - 1;
									counter = 0;
									while (counter <= ultimo)
									{

										string strName = fieldDefinitions[counter].Name;
										Autodesk.Gis.Map.Utilities.MapValue ival = record[counter];
										Autodesk.Gis.Map.Constants.DataType eType = ival.Type;

										// Integer, Real, Character and Point values are copied.
										// Any other type prints a message and leaves that field as
										// InitRecord set it.
										switch (eType)
										{
											case Autodesk.Gis.Map.Constants.DataType.Integer:
												{
													nValue = ival.Int32Value;
													// ival is rebound to the new record's field, so
													// Assign writes into newRecord and not into the
													// source.
													ival = newRecord[counter];
													ival.Assign(nValue);
													break;
												}
											case Autodesk.Gis.Map.Constants.DataType.Real:
												{
													dValue = ival.DoubleValue;
													ival = newRecord[counter];
													ival.Assign(dValue);
													break;
												}
											case Autodesk.Gis.Map.Constants.DataType.Character:
												{
													sValue = ival.StrValue;
													ival = newRecord[counter];
													ival.Assign(sValue);
													break;
												}
											case Autodesk.Gis.Map.Constants.DataType.Point:
												{
													Point3d ptValue = ival.Point;
													ival = newRecord[counter];
													ival.Assign(ptValue);
													break;
												}
											default:
												{
													AcadEditor.WriteMessage("\r\nTipo de dado inválido\r\n");
													break;
												}
										}
										counter += 1;
									}
									// AddRecord attaches the filled record to id2 in the source
									// record's table.
									if (newRecord.Count > 0)
										table.AddRecord(newRecord, id2);
								}
							}
							catch (Autodesk.AutoCAD.Runtime.Exception ex)
							{
								ProjectData.SetProjectError(ex);
								Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
								Transaction.Abort();
								ProjectData.ClearProjectError();
							}
						}
						// Runs after the inner handler as well, so a copy that failed inside still
						// reaches Commit.
						Transaction.Commit();
						return;
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						ProjectData.SetProjectError(ex);
						Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
						Transaction.Abort();
						ProjectData.ClearProjectError();
						return;
					}

				};
			}

		}
	}
}
