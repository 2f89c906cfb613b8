using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;
using Teltano.GeoAPI;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Point = Teltano.GeoAPI.Point;
using Line = Teltano.GeoAPI.Line;
using Polygon = Teltano.GeoAPI.Polygon;
using Attribute = Teltano.GeoAPI.Attribute;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using OpenMode = Autodesk.Gis.Map.Constants.OpenMode;
using DataType = Autodesk.Gis.Map.Constants.DataType;

namespace AGE
{
	public partial class AUTOCAD
	{
		/// <summary>
		/// Draws every feature of fs on the layer for its geometry type and returns true. It
		/// returns false for any other geometry type, and also when an AutoCAD runtime exception is
		/// raised, after closing the progress window. Other exception types leave the method with
		/// the window still open.
		/// </summary>
		private bool drawFeatureset_noatts(Featureset fs)
		{
			//Variáveis
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;
			Database db = doc.Database;
			PROGRESS progresso = new PROGRESS();
			//Importar PMs de layer sem atributos
			bool importaPMSemAtributos = false;
			try
			{
				if (importaPMSemAtributos &&
				    (fs?.Features.Count > 0 && fs?.Features[0].Attributes?.Count == 0)) importaPMSemAtributos = false;

				//Verificar tipo de geometria
#pragma warning disable 618
				switch (fs.GeometryType)
#pragma warning restore 618
				{
					case GeometryType.Point:
						//Criar layer para receber os pontos
						Cria_Layer(SYNOREL.LAY_FIELD_POINTS, SYNOREL.RGB_FIELD_POINTS);

						List<List<double>> listaPointsFeatureset = new List<List<double>>();
						List<List<Attribute>> listaAttPointsFeatureset = new List<List<Attribute>>();
						//Obter informações da featureset
						//Progresso
						progresso = new PROGRESS();
						progresso.Show();
						progresso.andamento.Maximum = fs.Features.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						Cursor.Current = Cursors.WaitCursor;
						// Every feature must be a Point; any other feature type throws
						// InvalidCastException while iterating.
						foreach (Point pointxy in fs.Features)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							//PM
							List<double> xyzPoints = new List<double>();
							xyzPoints.Add(pointxy.point.X);
							xyzPoints.Add(pointxy.point.Y);
							// A missing Z becomes 0.0, so every coordinate list holds exactly
							// three values.
							if (pointxy.point.Z != null)
							{
								xyzPoints.Add((double) pointxy.point.Z);
							}
							else
							{
								xyzPoints.Add(0.0);
							}
							if (xyzPoints.Count > 0)
							{
								listaPointsFeatureset.Add(xyzPoints);
								listaAttPointsFeatureset.Add(pointxy.Attributes);
							}
						}

						//Desenhar, na ordem das features
						progresso.andamento.Maximum = listaPointsFeatureset.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						int shpcount = 0;
						foreach (List<double> xyzPoints in listaPointsFeatureset)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							CriaPT(xyzPoints, SYNOREL.LAY_FIELD_POINTS);
							shpcount++;
						}

						Cursor.Current = Cursors.Default;
						progresso.Close();
						return true;
					case GeometryType.LineString:
						//Criar layer para receber as linhas
						Cria_Layer(SYNOREL.LAY_FIELD_LINES, SYNOREL.RGB_FIELD_LINES);

						List<List<List<double>>> listaLinesFeatureset = new List<List<List<double>>>();
						List<List<Attribute>> listaAttLinesFeatureset = new List<List<Attribute>>();
						//Obter informações da featureset
						//Progresso
						progresso = new PROGRESS();
						progresso.Show();
						progresso.andamento.Maximum = fs.Features.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						Cursor.Current = Cursors.WaitCursor;
						foreach (Line linhaxy in fs.Features)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							//PM
							List<List<double>> pontoslinha = new List<List<double>>();
							foreach (Teltano.FieldData.Point point in linhaxy.Points)
							{
								List<double> xyzPoints = new List<double>();
								xyzPoints.Add(point.X);
								xyzPoints.Add(point.Y);
								if (point.Z != null)
								{
									xyzPoints.Add((double) point.Z);
								}
								else
								{
									xyzPoints.Add(0.0);
								}
								//Adiciona
								pontoslinha.Add(xyzPoints);
							}

							// A line with no vertices is skipped together with its attributes. The
							// list can then be shorter than fs.Features, which is why the bar's
							// maximum is reset before drawing.
							if (pontoslinha.Count > 0)
							{
								listaLinesFeatureset.Add(pontoslinha);
								listaAttLinesFeatureset.Add(linhaxy.Attributes);
							}
						}

						//Desenhar, na ordem das features
						progresso.andamento.Maximum = listaLinesFeatureset.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						shpcount = 0;
						foreach (List<List<double>> ptslin in listaLinesFeatureset)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							CriaPL(ptslin, SYNOREL.LAY_FIELD_LINES, false);
							shpcount++;
						}

						Cursor.Current = Cursors.Default;
						progresso.Close();
						return true;
					case GeometryType.Polygon:
						//Criar layer para receber os polígonos
						Cria_Layer(SYNOREL.LAY_FIELD_POLYGONS, SYNOREL.RGB_FIELD_POLYGONS);

						List<List<List<double>>> listaPlgsFeatureset = new List<List<List<double>>>();
						List<List<Attribute>> listaAttPlgsFeatureset = new List<List<Attribute>>();
						//Obter informações da featureset
						//Progresso
						progresso = new PROGRESS();
						progresso.Show();
						progresso.andamento.Maximum = fs.Features.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						Cursor.Current = Cursors.WaitCursor;
						foreach (Polygon plgxy in fs.Features)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							//PM
							List<List<double>> pontosOuterRingPolygon = new List<List<double>>();
							foreach (Teltano.FieldData.Point point in plgxy.OuterRing)
							{
								List<double> xyzPoints = new List<double>();
								xyzPoints.Add(point.X);
								xyzPoints.Add(point.Y);
								if (point.Z != null)
								{
									xyzPoints.Add((double) point.Z);
								}
								else
								{
									xyzPoints.Add(0.0);
								}
								//Adiciona
								pontosOuterRingPolygon.Add(xyzPoints);
							}

							// An outer ring with no points is skipped, but its holes are still
							// added.
							if (pontosOuterRingPolygon.Count > 0)
							{
								listaPlgsFeatureset.Add(pontosOuterRingPolygon);
								listaAttPlgsFeatureset.Add(plgxy.Attributes);
							}

							// Each hole is stored as its own ring right after the outer ring and
							// carries a copy of the polygon's attributes. A polygon with two holes
							// therefore yields three entries here, all drawn on the polygon layer.
							foreach (Ring plginnerring in plgxy.InnerRings)
							{
								//Inicia Ring
								List<List<double>> pontosInnerRingPolygon = new List<List<double>>();
								foreach (Teltano.FieldData.Point point2 in plginnerring.Points)
								{
									List<double> xyzPoints = new List<double>();
									xyzPoints.Add(point2.X);
									xyzPoints.Add(point2.Y);
									if (point2.Z != null)
									{
										xyzPoints.Add((double) point2.Z);
									}
									else
									{
										xyzPoints.Add(0.0);
									}
									//Adiciona
									pontosInnerRingPolygon.Add(xyzPoints);
								}

								if (pontosInnerRingPolygon.Count > 0)
								{
									listaPlgsFeatureset.Add(pontosInnerRingPolygon);
									listaAttPlgsFeatureset.Add(plgxy.Attributes);
								}
							}
						}

						//Desenhar, na ordem das features
						progresso.andamento.Maximum = listaPlgsFeatureset.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						shpcount = 0;
						foreach (List<List<double>> ptsplg in listaPlgsFeatureset)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							CriaPL(ptsplg, SYNOREL.LAY_FIELD_POLYGONS, true);
							shpcount++;
						}

						Cursor.Current = Cursors.Default;
						progresso.Close();
						return true;
					case GeometryType.MultiPolygon:
						//Criar layer para receber os polígonos
						Cria_Layer(SYNOREL.LAY_FIELD_POLYGONS, SYNOREL.RGB_FIELD_POLYGONS);

						//Obter informações da featureset
						//Progresso
						progresso = new PROGRESS();
						progresso.Show();
						progresso.andamento.Maximum = fs.Features.Count;
						progresso.andamento.Minimum = 0;
						progresso.andamento.Value = 0;
						progresso.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
						progresso.txtAndamento.Refresh();
						Cursor.Current = Cursors.WaitCursor;
						// Each multi-polygon is drawn as soon as its rings are gathered. The bar
						// here counts features, not rings.
						foreach (MultiPolygon mplgxy in fs.Features)
						{
							progresso.andamento.Value = progresso.andamento.Value + 1;
							//PM

							List<List<List<double>>> listaPlgsFeatureset2 = new List<List<List<double>>>();
							List<List<Attribute>> listaAttPlgsFeatureset2 = new List<List<Attribute>>();
							// Every polygon's outer ring and its holes get the multi-polygon's
							// attributes.
							foreach (Polygon plg in mplgxy.Polygons)
							{
								//PM
								List<List<double>> pontosOuterRingPolygon2 = new List<List<double>>();
								foreach (Teltano.FieldData.Point point in plg.OuterRing)
								{
									List<double> xyzPoints = new List<double>();
									xyzPoints.Add(point.X);
									xyzPoints.Add(point.Y);
									if (point.Z != null)
									{
										xyzPoints.Add((double) point.Z);
									}
									else
									{
										xyzPoints.Add(0.0);
									}
									//Adiciona
									pontosOuterRingPolygon2.Add(xyzPoints);
								}

								//Adiciona ao array que será passado para o desenho
								if (pontosOuterRingPolygon2.Count > 0)
								{
									listaPlgsFeatureset2.Add(pontosOuterRingPolygon2);
									listaAttPlgsFeatureset2.Add(mplgxy.Attributes);
								}

								//Inner Ring
								foreach (Ring plginnerring in plg.InnerRings)
								{
									List<List<double>> pontosInnerRingPolygon2 = new List<List<double>>();
									//Pontos
									foreach (Teltano.FieldData.Point point2 in plginnerring.Points)
									{
										List<double> xyzPoints2 = new List<double>();
										xyzPoints2.Add(point2.X);
										xyzPoints2.Add(point2.Y);
										if (point2.Z != null)
										{
											xyzPoints2.Add((double) point2.Z);
										}
										else
										{
											xyzPoints2.Add(0.0);
										}
										//PM
										pontosInnerRingPolygon2.Add(xyzPoints2);
									}

									//Adiciona ao array que será passado para o desenho
									if (pontosInnerRingPolygon2.Count > 0)
									{
										listaPlgsFeatureset2.Add(pontosInnerRingPolygon2);
										listaAttPlgsFeatureset2.Add(mplgxy.Attributes);
									}
								}
							}

							//Desenhar, na ordem das features
							foreach (List<List<double>> ptsplg in listaPlgsFeatureset2)
							{
								CriaPL(ptsplg, SYNOREL.LAY_FIELD_POLYGONS, true);
							}
						}

						Cursor.Current = Cursors.Default;
						progresso.Close();
						return true;
				}
			}
			catch (Autodesk.AutoCAD.Runtime.Exception e)
			{
				Cursor.Current = Cursors.Default;
				progresso.Close();
				ed.WriteMessage(e.Message + "\n");
			}

			return false;
		}

		/// <summary>
		/// Fills one record of table for objectID, but only when the object has no record in it
		/// yet. An existing record is left untouched. ATTS is matched to columns by position:
		/// ATTS[i] goes to column i, so its order must follow the table's field definitions, and it
		/// must not have more entries than the table has columns.
		/// </summary>
		public void AnexaOD(ObjectId objectID, List<Attribute> ATTS, Table table)
		{
			//Obter BD da folha aberta
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;
			Database db = doc.Database;
			//Iniciar Transação
			int recordsCount = 0;
			using (Transaction tr = db.TransactionManager.StartTransaction())
			{
				//Anexar OD
				try
				{
					//Ver se ja tem, senão n grava
					using (Records records = table.GetObjectTableRecords(0, objectID, OpenMode.OpenForWrite, false))
					{
						recordsCount = records.Count;
					}

					if (recordsCount == 0)
					{
						//Criar registro da tabela e anexar na tabela na linha criada
						Record record = Record.Create();
						table.InitRecord(record);

						//Preenche dados
						//Uso una variable para indicar la columna, ya que de esta forma si hay nulos los descarta y da errores.
						int i = 0;
						foreach (Attribute attr in ATTS)
						{
							//Guarda el tipo de dato de la columna
							DataType coltype = record[i].Type;

							//Si es nulo meter un valor por default en string.
							if (attr.Value?.GetType() == typeof(DBNull))
							{
								record[i].Assign("");
								//Y si es un string, pero no viene vacío le asigna el valor.	
							}
							else if (attr.Value?.GetType() == typeof(string))
							{
								// A string aimed at a column that is neither Character, Integer
								// nor Real is not assigned. The field keeps whatever InitRecord
								// gave it.
								if (coltype == DataType.Character)
								{
									record[i].Assign(attr.Value.ToString());
								}
									//Si el atributo viene del tipo string, pero la columna es numérica se asigna cero.
								else if (coltype == DataType.Integer || coltype == DataType.Real)
								{
									record[i].Assign(0);
								}
							}
								//Como la conversión de int no asignaba el valor se modifica el "si es un numero double"
							else if (attr.Value?.GetType() == typeof(double))
							{
								double dblVal;
								double.TryParse(((double) attr.Value).ToString("R", CultureInfo.InvariantCulture), NumberStyles.Any,
												CultureInfo.InvariantCulture, out dblVal);
								record[i].Assign(dblVal);
							}
							else if (attr.Value?.GetType() == typeof(int) ||
									 attr.Value?.GetType() == typeof(long) ||
									 attr.Value?.GetType() == typeof(short) ||
									 attr.Value?.GetType() == typeof(byte))
							{
								//Ha aqui hay un problema, el tipo de valor que envía el Smallworld es long, que no es compatible con el int de aqui
								//Para solucionar el problema se convierte el tipo de variable long a string y acepta el valor, así acepta los valores arriba de 2147483647.
								if (attr.Value?.GetType() == typeof(long) && (long) attr.Value > 2147483647)
								{
									record[i].Assign(attr.Value.ToString());
								}
								else
								{
									record[i].Assign(System.Convert.ToInt32(attr.Value));
								}
							}
								//Si es un tipo de fecha
							else if (attr.Value?.GetType() == typeof(DateTime))
							{
								// Dates are shifted to local time and stored as text in the
								// current culture's format, not as a date value.
								record[i].Assign(System.Convert.ToDateTime(attr.Value).ToLocalTime().ToString());
							}
								//tipo no aceitável Teltano
							else
							{
								if (coltype == DataType.Character)
								{
									record[i].Assign("");
								}
								else if (coltype == DataType.Integer)
								{
									record[i].Assign(0);
								}
								else if (coltype == DataType.Real)
								{
									record[i].Assign(0.0);
								}
							}

							i++;
						}

						//Adiciona
						table.AddRecord(record, objectID);
					}

					//Finalizar
					tr.Commit();
					return;
				}
				catch (MapException)
				{
					//Abortar
					tr.Abort();
					return;
				}
			}
		}

		/// <summary>
		/// Sets one named field on the object's record in table TableName, first adding an empty
		/// initialised record if the object has none. Every record of the object that has a field
		/// with that name gets the value.
		/// </summary>
		public static bool AddOrUpdOD(string TableName, ObjectId objectID, string columnName, string value)
		{
			Table table = HostMapApplicationServices.Application.ActiveProject.ODTables[TableName];
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;

			int recordsCount = 0;
			try
			{
				// The lock is held across both the add and the update, so they happen as one
				// locked step on the document.
				using (DocumentLock doclock = doc.LockDocument())
				{
					//Ver se ja tem, senão n grava
					using (Records records = table.GetObjectTableRecords(0, objectID, OpenMode.OpenForRead, false))
					{
						recordsCount = records.Count;
					}

					if (recordsCount == 0)
					{
						//Criar registro da tabela e anexar na tabela na linha criada
						Record record = Record.Create();
						table.InitRecord(record);
						table.AddRecord(record, objectID);
					}

					//add/update data in the record
					using (Records records = table.GetObjectTableRecords(0, objectID, OpenMode.OpenForWrite, false))
					{
						if (records.Count > 0)
						{
							foreach (Record record in records)
							{
								for (int i = 0; i < record.Count; i++)
								{
									//Assim pega o nome do campo (e nao o nome da classe)
									if (table.FieldDefinitions[i].Name.CompareTo(columnName) == 0)
									{
										record[i].Assign(value);
										records.UpdateRecord(record);
										// Only the first field with a matching name is updated in
										// each record.
										break;
									}
								}
							}
						}
						else
						{
							// This is reached only when the object still has no record after
							// AddRecord.
							ed.WriteMessage("\nObject Data attachment failed.");
							return false;
						}
					}
				}
			}
			catch (MapException ex)
			{
				// A MapException is shown to the user and reported as false. Other exception types
				// are not caught here.
				MessageBox.Show("ERROR:" + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
				return false;
			}

			return true;
		}
	}
}
