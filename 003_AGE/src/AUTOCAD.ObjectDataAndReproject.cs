/*
 * Turns the Map object data attached to a drawing entity into a flat list of name/value
 * attributes, and sets the active Map project's projection from an EPSG code. The first method
 * opens the entity's records read-only, walks every field of every record and converts each value
 * by its data type. The second method reads a Lisp symbol of the active document, runs only when
 * that symbol is not "AGKEZ" and GerarAGM() returns true, and then finds the projection code for
 * the EPSG number in a semicolon-separated text table.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Teltano.GeoAPI;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.Utilities;
using Autodesk.Gis.Map.Platform;
using Autodesk.Gis.Map.Project;
using CadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.EditorInput;
using GeoAPIAttribute = Teltano.GeoAPI.Attribute;
using Autodesk.Gis.Map.ObjectData;
using System.Collections.Generic;
using System;
using System.IO;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Returns one attribute per field across all records attached to id. It returns an empty
        /// list when the entity has no records or when any step throws.
        /// </summary>
        public static List<GeoAPIAttribute> LeTabelaOD(Tables tables, ObjectId id)
        {
            Document doc = CadApp.DocumentManager.MdiActiveDocument;
            Editor editor = doc.Editor;
            try
            {
                //recordset where each record determine the contents of a single object
                List<GeoAPIAttribute> el = new List<GeoAPIAttribute>();
                // The using block disposes the record set even on the early return below.
                using (Records records = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                {
                    //Object doesn't have properties
                    if (records.Count == 0)
                    {
                        return new List<GeoAPIAttribute>();
                    }

                    // Fields from every table attached to the entity go into the same list. If two
                    // tables share a column name, that name appears twice.
                    foreach (Record record in records)
                    {
                        //Get table info
                        Autodesk.Gis.Map.ObjectData.Table tableTabela = tables[record.TableName];
                        //columns
                        int oid_int = 0;

                        //Cycle runs through the asset fields
                        for (int i = 0; i < record.Count; i++)
                        {
                            //Column_name
                            string columnName = tableTabela.FieldDefinitions[i].Name;
                            //Creates the mapvalue object
                            MapValue mvValue = record[i];

                            //Gets the data type from the object (number, string, etc)
                            Autodesk.Gis.Map.Constants.DataType dtMapValueType = mvValue.Type;
                            // Integer, real and character values keep their type. A point becomes
                            // a three-item list in X, Y, Z order.
                            switch (dtMapValueType)
                            {
                                // if it is integer
                                case Autodesk.Gis.Map.Constants.DataType.Integer:
                                    // oid_int is reset to 0 for each record and holds the latest
                                    // integer field read.
                                    oid_int = mvValue.Int32Value;
                                    el.Add(new GeoAPIAttribute(columnName, oid_int));
                                    break;
                                case Autodesk.Gis.Map.Constants.DataType.Real:
                                    double doubleDouble = mvValue.DoubleValue;
                                    el.Add(new GeoAPIAttribute(columnName, doubleDouble));
                                    break;
                                case Autodesk.Gis.Map.Constants.DataType.Character:
                                    string charString = mvValue.StrValue;
                                    el.Add(new GeoAPIAttribute(columnName, charString));
                                    break;
                                case Autodesk.Gis.Map.Constants.DataType.Point:
                                    Autodesk.AutoCAD.Geometry.Point3d pointPoint = mvValue.Point;
                                    double x = pointPoint.X;
                                    double y = pointPoint.Y;
                                    double z = pointPoint.Z;
                                    el.Add(new GeoAPIAttribute(columnName, new List<double>() { x, y, z }));
                                    break;
                                default:
                                    el = new List<GeoAPIAttribute>();
                                    break;

                            }

                        }

                    }

                }
                return el;
            }
            catch
            {
                // Any exception yields an empty list, so callers see the same result as for an
                // entity with no object data.
                return new List<GeoAPIAttribute>();
            }
        }
        /// <summary>
        /// Looks up the projection code for EPSG and assigns it to the active project. The
        /// document's Lisp symbols are both read and set here, so an active document is required.
        /// </summary>
        public void COORDS_G2A(int EPSG)
        {
            Document doc = CadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // If reading the symbol throws, the catch sets it to "AGKEZ". The check that follows
            // then skips the rest of the method.
            try
            {
                string isAGKEZ = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                string projCode = "";
                if (GerarAGM())
                {
                    OSGeo.MapGuide.MgCoordinateSystemFactory coordinateFactory = new OSGeo.MapGuide.MgCoordinateSystemFactory();
                    OSGeo.MapGuide.MgCoordinateSystemCatalog catalog = coordinateFactory.GetCatalog();
                    OSGeo.MapGuide.MgCoordinateSystemDictionary coordinateSystemDictionary = catalog.GetCoordinateSystemDictionary();
                    AcMapMap current_map = AcMapMap.GetCurrentMap();
                    string s = current_map.GetMapSRS();
                    OSGeo.MapGuide.MgCoordinateSystem coordinateSystem = coordinateFactory.Create(s);
                    // The table is read in full from a fixed path. This read is not inside a try,
                    // so a missing file throws to the caller.
                    var coords = File.ReadAllLines(@"C:\Teltano\AgEngine\CONFIG\COORDS_TABLE.txt");
                    foreach (string line in coords)
                    {
                        string[] lineSplit = line.Split(';');
                        // The first field holds the projection code and the second holds the EPSG
                        // number. Lines with fewer than two fields are skipped. The loop does not
                        // stop at a match, so the last matching line wins. For example, with EPSG
                        // 1234 the line " abc ; 1234 " gives "ABC".
                        if (lineSplit.Length > 1 && EPSG.ToString() == lineSplit[1].Trim())
                        {
                            projCode = lineSplit[0].ToUpper().Trim();
                        }
                    }
                    ProjectModel proj = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject;

                    // If no line matched, projCode stays empty and the project's projection is
                    // left unchanged.
                    if (projCode != "")
                    {
                        proj.Projection = projCode;
                    }
                }
            }
        }
    }
}
