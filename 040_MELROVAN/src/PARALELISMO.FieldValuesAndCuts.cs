/*
 * Reads AutoCAD Map object data and Civil 3D surfaces, and hands the results back to AutoLISP
 * through document symbols. VALUN reads one field from each selected entity's first object-data
 * record and stores the distinct values as a LISP list. corta_extrai clips the first surface to
 * each tagged polyline in turn, extracts contours at an interval derived from the polyline's xdata
 * and the clipped slope, then removes the clip. MAPVEL sorts polylines or points into value
 * classes given by LISP symbols, colours or redraws them, totals each class and then queues a LISP
 * report. VALUN and MAPVEL show a new PARALELISMO form as a progress bar while they loop.
 */
namespace MELROVAN;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Utilities;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using MapDataType = Autodesk.Gis.Map.Constants.DataType;
using MapOpenMode = Autodesk.Gis.Map.Constants.OpenMode;
using ResultBuffer = Autodesk.AutoCAD.DatabaseServices.ResultBuffer;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using TinSurface = Autodesk.Civil.DatabaseServices.TinSurface;

public partial class PARALELISMO : Form
{
	[CommandMethod("VALUN")]
	public static void
		Valores_Unicos() // Pega os valores diferentes de um campo qualquer de uma tabela da(os) entidade(s) selecionada(s)
	{
		// Any failure outside the per-entity handler ends the command silently, leaving LVALVAL
		// unchanged.
		try
		{
			Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
			Document doc = Application.DocumentManager.MdiActiveDocument;
			_ = doc.Editor;
			_    = doc.Database;
			Tables tables = HostMapApplicationServices.Application.ActiveProject.ODTables;
			// Parameters
			PromptSelectionResult pr = ed.GetSelection();
			// The field name comes from the LISP symbol INFO_NOME and is upper-cased before the
			// column lookup.
			string                campo  = doc.GetLispSymbol("INFO_NOME").ToString().ToUpper();
			List<string>          lista  = new();
			// LISTA DE VALORES
			if (pr.Status == PromptStatus.OK)
			{
				SelectionSet selSet = pr.Value;
				//Tabela de Carregamento
				PARALELISMO load = new();
				load.Show();
				// The bar is advanced once per entity, so it can't pass Maximum, even when the
				// loop stops early.
				load.andamento.Maximum = selSet.Count;
				load.andamento.Minimum = 0;
				load.andamento.Value   = 0;
				load.txtAndamento.Visible = false;
				string anterior = null;
				for (int i = 0; i < selSet.Count; ++i)
				{
					// Collection stops once more than 100 values are held, so the list can reach
					// 101 entries.
					if (lista.Count > 100)
						break;
					load.andamento.Value = load.andamento.Value + 1;
					//GET ENTIDADE SELECIONADA
					ObjectId selId = selSet[i].ObjectId;
					// Records are opened read-only and disposed per entity; only the first record
					// found is used.
					using (Records records =
						       tables.GetObjectRecords(
							       0,
							       selId,
							       MapOpenMode.OpenForRead,
							       false)) //-> LISTA DE DADOS/TABELAS LIGADAS AS ENTIDADES SELECIONADAS
					{
						// A missing field or unreadable value is swallowed here, so that entity
						// simply adds nothing.
						try
						{
							if (records.Count > 0)
							{
								Record            record   = records[0];
								Table             table    = tables[record.TableName];
								FieldDefinitions  fieldDef = table.FieldDefinitions;
								FieldDefinition   fLayer   = fieldDef[fieldDef.GetColumnIndex(campo)];
								MapValue          value    = record[fieldDef.GetColumnIndex(campo)];
								string            lay      = null;
								// Only integer, real and character values are turned into text;
								// any other type leaves lay null and is skipped.
								if (value.Type == MapDataType.Integer)
									lay = value.Int32Value.ToString();
								if (value.Type == MapDataType.Real)
									lay      = value.DoubleValue.ToString();
								// Text is upper-cased, so "abc" and "ABC" count as one value.
								if (value.Type == MapDataType.Character) lay = value.StrValue.ToUpper();
								// anterior only skips the Contains search for a repeat of the
								// previous value; Contains alone keeps the list unique.
								if ((lay != null) && (lay != anterior))
								{
									if (!lista.Contains(lay))
										lista.Add(lay);
									anterior = lay;
								}
							}
						}
						catch
						{
						}
					}
				}

				load.Close();
				// With no values collected, LVALVAL is not written and keeps whatever it held
				// before.
				if (lista.Count > 0)
				{
					// Builds a flat LISP list: ListBegin, one Text per value, ListEnd; values "A"
					// and "B" give four entries and the list ("A" "B").
					TypedValue[] carat = new TypedValue[lista.Count + 2];
					carat.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);
					for (int i = 0; i < lista.Count; ++i)
						carat.SetValue(new TypedValue((int)LispDataType.Text, lista[i]), i + 1);
					carat.SetValue(new TypedValue((int)LispDataType.ListEnd), lista.Count + 1);
					doc.SetLispSymbol("LVALVAL", carat);
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Writes to lst a list whose second element is itself a list, by nesting a second
	/// ListBegin/ListEnd pair inside the outer pair.
	/// </summary>
	public static void PutSymbol()
	{
		Document doc = Application.DocumentManager.MdiActiveDocument;
		_    = doc.Database;
		TypedValue[] carat = new TypedValue[7];
		carat.SetValue(new TypedValue((int)LispDataType.ListBegin),                0);
		carat.SetValue(new TypedValue((int)LispDataType.Text, "Main List Item 1"),   1);
		carat.SetValue(new TypedValue((int)LispDataType.ListBegin),                2);
		carat.SetValue(new TypedValue((int)LispDataType.Text, "Nested List Item 1"), 3);
		carat.SetValue(new TypedValue((int)LispDataType.Text, "Nested List Item 2"), 4);
		carat.SetValue(new TypedValue((int)LispDataType.ListEnd), 5);
		carat.SetValue(new TypedValue((int)LispDataType.ListEnd), 6);
		doc.SetLispSymbol("lst", carat);
	}

	public static void corta_extrai()
	{
		Document doct = Application.DocumentManager.MdiActiveDocument;
		Editor   ed   = doct.Editor;
		Database db   = doct.Database;
		// Constroi o Filtro
		TypedValue[] filList =
		[
			new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
			new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKTERRA")
		];
		// Only lightweight polylines carrying xdata registered under AGKTERRA pass the selection.
		SelectionFilter filter = new(filList);
		// faz a selecao usando o filtro
		acSSPrompt = ed.GetSelection(filter);
		// caso a selecao seja feita checa se esta ok;
		if (acSSPrompt.Status == PromptStatus.OK)
		{
			SelectionSet       selSet = acSSPrompt.Value;
			using Transaction? trans  = db.TransactionManager.StartTransaction();
			try //TERRENO
			{
				// Only the first surface in the drawing is used; it is opened for write because a
				// clip boundary is added and removed for each polyline.
				ObjectId        surfaceid   = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds()[0];
				TinSurface      surface     = trans.GetObject(surfaceid, OpenMode.ForWrite) as TinSurface;
				for (int i = 0; i < selSet.Count; i++)
				{
					ObjectId    selId      = selSet.GetObjectIds()[i];
					Polyline    pl          = trans.GetObject(selId, OpenMode.ForRead) as Polyline;
					ResultBuffer data =
						((Entity)trans!.GetObject(selId,
							OpenMode.ForRead))!.GetXDataForApplication("AGKTERRA");
					if (data != null)
					{
						// The second xdata item, after the application name, holds three numbers
						// separated by ';'; "2;10;20" gives d=2, e=10 and f=20, parsed with the
						// current culture.
						string[] dat        = data.AsArray()[1].Value.ToString().Split(';');
						double   d          = Convert.ToDouble(dat[0]);
						double   e          = Convert.ToDouble(dat[1]);
						double   f          = Convert.ToDouble(dat[2]);
						if (pl != null)
						{
							ObjectIdCollection seleciona_id = new()
							{
								selId
							};
							// The boundary count is saved before adding, so RemoveAt(topo) removes
							// exactly the clip added for this polyline and the next polyline
							// starts from the unclipped surface.
							int topo = surface.BoundariesDefinition.Count;
							// The polyline becomes a data clip, and the rebuild makes the slope
							// and elevation read below cover only the area inside it.
							surface.BoundariesDefinition.AddBoundaries(seleciona_id, 100, SurfaceBoundaryType.DataClip, true);
							surface.Rebuild();
							//PROCESSA CORTES E EXTRACOES
							double normalita = Math.Round(surface.GetTerrainProperties().MeanGradeOrSlope * 100, 2, MidpointRounding.AwayFromZero);
							double max       = surface.GetGeneralProperties().MaximumElevation;
							double min       = surface.GetGeneralProperties().MinimumElevation;
							// The contour interval grows linearly with d and with the mean of e
							// and f, and with the slope to the power 0.58.
							double vert      = Math.Abs(0.4518 * d * Math.Pow(normalita, 0.58) * ((e + f) / 2.0));
							// A zero interval, such as from zero slope, or one larger than the
							// relief extracts nothing, which keeps the loop below finite.
							if (vert > 0 && max - min > vert)
							{
								// Contours step down from one interval below the maximum while
								// above the minimum; max 120, min 100 and an interval of 6 give
								// contours at 114, 108 and 102.
								double contour = max - vert;
								while (contour > min)
								{
									surface.ExtractContoursAt(contour);
									contour = contour - vert;
								}
							}
							surface.BoundariesDefinition.RemoveAt(topo);
						}
					}
				}
				// One final rebuild after all clips are removed, and a single commit keeps every
				// extracted contour together.
				surface.Rebuild();
				trans.Commit();
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				// An AutoCAD runtime error shows its message and aborts, discarding the contours
				// extracted so far.
				MessageBox.Show(ex.Message);
				trans.Abort();
			}
		}
		Cursor.Current = Cursors.Default;
	}

	/// <summary>
	/// Registers MAPVEL under this command name.
	/// </summary>
	[CommandMethod("k349531")]
	public static void // Realiza o mapeamento
		MAPVEL()
	{
		try
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Editor   ed  = Application.DocumentManager.MdiActiveDocument.Editor;
			Database db  = doc.Database;
			Tables tables = HostMapApplicationServices.Application.ActiveProject.ODTables;
			PromptSelectionResult pr   = ed.GetSelection();
			// tipo switches to POINT as soon as any non-polyline entity is met, and that choice
			// picks the LISP report at the end.
			string                tipo = "POLYLINE";
			//LISTA DE VALORES
			if (pr.Status == PromptStatus.OK)
			{
				PARALELISMO load = new();
				load.Show();
				//VALORES DE CLASSES DE PONDERADOS
				string[] faixa = doc.GetLispSymbol("TXT_CLASSES").ToString().Split(';');
				string[] cores = doc.GetLispSymbol("TXT_LCORES").ToString().Split(';');
				// E COMPRIMENTOS DE CADA FAIXA
				List<double> comp = new();
				double        ctotal = 0;
				for (int i = 0; i < faixa.Length; i++)
					comp.Add(0.0);
				// CAMPO DE INTERESSE
				string campo = doc.GetLispSymbol("CAMPO").ToString();
				//PROCESSA SELECAO
				using (Transaction? trans = db.TransactionManager.StartTransaction())
				{
					try
					{
						//GET TODOS OS ELEMENTOS
						SelectionSet selSet = pr.Value;
						load.andamento.Maximum    = selSet.Count;
						load.andamento.Minimum    = 0;
						load.andamento.Value      = 0;
						load.txtAndamento.Text    = "MAPEANDO...";
						load.txtAndamento.Refresh();
						for (int i = 0; i < selSet.Count; ++i)
						{
							// The progress bar is only updated every 100 entities.
							if (i % 100 == 0)
								load.andamento.Value = i;
							//GET ENTIDADE SELECIONADA
							ObjectId selId = selSet[i].ObjectId;
							// Opened for write because point colours are changed on this object.
							DBObject obj   = trans.GetObject(selId, OpenMode.ForWrite); //GETOBJECT ENTIDADE SELECIONADA
							// The exact type-name test admits only Polyline itself; any other
							// entity falls to the point branch.
							if (obj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
							{
								//GET POLYLINE
								Polyline? pl = obj as Polyline;
								if (pl != null)
								{
									using (Records records =
									       tables.GetObjectRecords(
											      0,
											      selId,
											      MapOpenMode.OpenForRead,
											      false)
											)      //->LISTA DE DADOS/TABELAS LIGADAS A ENTIDADE SELECIONADA
									{
										try
										{
											if (records.Count > 0)
											{
												Record           record   = records[0];
												Table            table    = tables[record.TableName];
												double           lon      = 0;
												FieldDefinitions fieldDef = table.FieldDefinitions;
												_ = fieldDef[fieldDef.GetColumnIndex(campo)];
												lon = record[fieldDef.GetColumnIndex(campo)].DoubleValue;
												ObjectId id    = SymbolUtilityServices.GetBlockModelSpaceId(db);
												_ = trans.GetObject(id, OpenMode.ForWrite) as BlockTableRecord;
												//PROCESSAMENTO
												short cor  = -1;
												int   ccor = 0;
												// The last limit not above the value wins, and the
												// final entry of faixa is never tested; with limits
												// "0;10;20;30" and colours "1;2;3;4", 15 gives
												// colour 2 in class 1, 35 gives colour 3, and -1
												// leaves cor at -1 and is skipped.
												for (int j = 0; j < faixa.Length - 1; j++)
												{
													if (lon >= Convert.ToDouble(faixa[j]))
													{
														cor  = Convert.ToInt16(cores[j]);
														ccor = j;
													}
												}
												//INCLUI NA LINHA
												if (cor != -1)
												{
													int vertices = pl.NumberOfVertices;
													//ORDENA SENTIDO DA POLYLINE/EXTRAI VERTICES
													List<Point2d> points = new();
													for (int k = 0; k < vertices; k++)
														points.Add(pl.GetPoint2dAt(k));
													// The vertex order is normalised before pairing:
													// with more than five vertices the list is reversed
													// when Form1.AnguloInterno of the first three is
													// under 135; otherwise it is reversed when the first
													// segment is longer than the second.
													if (points.Count > 5)
													{
														//PEGA TRES PRIMEIROS VERTICES (SE FOR COM ANGULO REAL, INVERTE)
														if (Form1.AnguloInterno(points[0], points[1], points[2]) <
														    135)
															points.Reverse();
													}
													else
													{
														//PEGA O DOIS PRIMEIROS VERTICES, SE O SEGUNDO FOR MAIS LONGE, INVERTE
														double d1 = Math.Sqrt(Math.Pow(points[1].X - points[0].X, 2) +
														                      Math.Pow(points[1].Y - points[0].Y, 2));
														double d2 = Math.Sqrt(Math.Pow(points[2].X - points[1].X, 2) +
														                      Math.Pow(points[2].Y - points[1].Y, 2));
														if (d1 > d2)
															points.Reverse();
													}

													// Vertices are split into halves and the second half
													// reversed so v1[j] pairs with the opposite side; 8
													// vertices give meio 4, and med[j] is the midpoint
													// of vertex j and vertex 7-j, while an odd count
													// leaves the last vertex unpaired.
													int meio                                    = Convert.ToInt32(Math.Truncate(vertices / 2.0));
													List<Point2d> v1 = new();
													List<Point2d> v2 = new();
													for (int j = 0; j < meio; j++)
													{
														Point2d pt = points[j];
														v1.Add(pt);
													}

													for (int j = meio; j < meio * 2; j++)
													{
														Point2d pt = points[j];
														v2.Add(pt);
													}

													v2.Reverse();
													//CALCULA MEIO DA PONDERADA
													List<Point2d> med = new();
													for (int j = 0; j < meio; j++)
													{
														double x = (v1[j].X + v2[j].X) / 2;
														double y = (v1[j].Y + v2[j].Y) / 2;
														med.Add(new Point2d(x, y));
													}
													//CRIA POLYLINE/LAYER COM MEIO DA PONDERADA
													if (med.Count > 1)
													{
														// larg sums the segment lengths of the midline as it
														// is built.
														Point2dCollection pts    = new();
														double            larg   = 0;
														pts.Add(med[0]);
														for (int j = 1; j < med.Count; j++)
														{
															pts.Add(med[j]);
															larg = larg + Math.Sqrt(Math.Pow(med[j].X - med[j - 1].X, 2) +
															                        Math.Pow(med[j].Y - med[j - 1].Y, 2));
														}
														//ESPESSURA COM SOMA DOS COMPRIMENTOS DE CADA FAIXA
														comp[ccor] = comp[ccor] + larg;
														ctotal     = ctotal     + larg;
														CriaPolilinhaEsp(pts, Color.FromColorIndex(ColorMethod.ByAci, cor), 1);
													}
												}
											}
										}
										catch
										{
										}
									}
								}
							}
							else //SE E' POINTS/TEXTOS
							{
								// Points are recoloured in place and counted as 1 each, so for
								// points the totals are counts.
								DBPoint? obj1 = obj as DBPoint;
								tipo = "POINT";
								if (obj1 != null)
								{
									using (Records records =
									       tables.GetObjectRecords(
											      0,
											      selId,
											      MapOpenMode.OpenForRead,
											      false))  //-> LISTA DE DADOS/TABELAS LIGADAS AS ENTIDADES SELECIONADAS
									{
										try
										{
											if (records.Count > 0)
											{
												Record           record   = records[0];
												Table            table    = tables[record.TableName];
												double           val      = 0;
												FieldDefinitions fieldDef = table.FieldDefinitions;
												_ = fieldDef[fieldDef.GetColumnIndex(campo)];
												val = record[fieldDef.GetColumnIndex(campo)].DoubleValue;
												ObjectId id    = SymbolUtilityServices.GetBlockModelSpaceId(db);
												_ = trans.GetObject(id, OpenMode.ForWrite) as BlockTableRecord;
												//PROCESSAMENTO
												short cor  = -1;
												int   ccor = 0;
												for (int j = 0; j < faixa.Length - 1; j++)
												{
													if (val >= Convert.ToDouble(faixa[j]))
													{
														cor  = Convert.ToInt16(cores[j]);
														ccor = j;
													}
												}
												//COLORE O PONTO
												if (cor != -1)
												{
													obj1.Color = Color.FromColorIndex(ColorMethod.ByAci, cor);
													comp[ccor] = comp[ccor] + 1;
													ctotal = ctotal + 1;
												}
											}
										}
										catch
										{
										}
									}
								}
							}
						}
						trans.Commit(); //FINALIZA TRANSACAO
					}
					catch (System.Exception ex)
					{
						// Nothing was kept, so no totals are sent and no report is opened.
						trans.Abort();
						load.Close();
						MessageBox.Show(ex.Message);
						return;
					}
				}
				//ATUALIZA VARIABLES
				if (comp.Count > 0)
				{
					TypedValue[] carat = new TypedValue[comp.Count + 2];
					carat.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);
					for (int i = 0; i < comp.Count; ++i)
						carat.SetValue(new TypedValue((int)LispDataType.Double, comp[i]), i + 1);
					carat.SetValue(new TypedValue((int)LispDataType.ListEnd), comp.Count + 1);
					doc.SetLispSymbol("LMETRA", carat);
					doc.SetLispSymbol("DISTOT", ctotal);
				}

				load.Close();
				//ABRE PROCESSAMENTO E PROTOCOLO
				if (tipo == "POLYLINE")
					Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(tab_mapvel CLASSES LCORES) ",
						false, true, false);
				else
					Application.DocumentManager.MdiActiveDocument.SendStringToExecute(
						"(tab_mapvel_points CLASSES LCORES) ", false, true, false);
			}
		}
		catch
		{
		}
	}
}
