/*
 * Reads a projection definition written as well-known text and turns it into an object model. The
 * constructor loads the whole file, and ExtractWKTProjectionTokens builds a tree of named
 * elements, each with its text attributes and child elements. ParseProjectionWKT then walks that
 * tree: a root named PROJCS fills a ProjCS with its geographic system, projection name, parameters
 * and unit, and any other root is read as a GeoCS. Child elements whose names are not handled are
 * skipped.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
 public class PRJImporter
 {
  private ProjCS _projectedSystem;
  private GeoCS _geographicCoordinates;

  public PRJImporter(string filePath)
  {
   var projectionFile = new FileInfo(filePath);
   if (!projectionFile.Exists)
    throw new FileNotFoundException(SpatialTools.NoProjectionFile, projectionFile.FullName);

   string prjFileContent;
   using (TextReader tr = projectionFile.OpenText())
    prjFileContent = tr.ReadToEnd();

   //Parse text components of the .prj file:
   var rootWKTElement = new ProjectionWKTElement();
   // The content is passed by reference because the tokenizer consumes it from the front, and each
   // nested call continues from where the previous one stopped.
   ExtractWKTProjectionTokens(ref prjFileContent, rootWKTElement, false);
   ParseProjectionWKT(rootWKTElement);
  }

  private void ParseProjectionWKT(ProjectionWKTElement rootWKT)
  {
   // Only the root name is compared ignoring case; the child names in the switches below must
   // match exactly, in capitals.
   if (string.Compare(rootWKT.name, "PROJCS", true, CultureInfo.InvariantCulture) == 0)
   {
    _projectedSystem = new ProjCS();
    _projectedSystem.ProjectionAndCSName = rootWKT.Attributes[0].ToString();

    for (int i=0; i < rootWKT.ChildElements.Count; i++)
    {
     var element = rootWKT.ChildElements[i] as ProjectionWKTElement;

     if (element != null)
     {
      switch (element.name)
      {
       case "GEOGCS":
        _projectedSystem.GeographicCS = new GeoCS();
        _projectedSystem.GeographicCS.Name = element.Attributes[0].ToString();

        for (int j=0; j < element.ChildElements.Count; j++)
        {
         var baseElement = element.ChildElements[j] as ProjectionWKTElement;
         if (baseElement != null)
         {
          switch (baseElement.name)
          {
           case "DATUM":
            _projectedSystem.GeographicCS.Datum = new GeoDatum();
            _projectedSystem.GeographicCS.Datum.Name = baseElement.Attributes[0].ToString();
            // The spheroid is taken only from the first child of DATUM. A DATUM with no child
            // elements makes this index throw, and a first child with another name leaves Spheroid
            // null.
            var spheroidRecord = baseElement.ChildElements[0] as ProjectionWKTElement;
            if (spheroidRecord != null)
            {
             // The second and third attributes are parsed with the invariant culture into a and b,
             // so a decimal point is expected whatever the machine's culture.
             if (spheroidRecord.name == "SPHEROID")
              _projectedSystem.GeographicCS.Datum.Spheroid = new Spheroid
              {
               name = spheroidRecord.Attributes[0].ToString(),
               a = Convert.ToDouble(spheroidRecord.Attributes[1].ToString(), CultureInfo.InvariantCulture.NumberFormat),
               b = Convert.ToDouble(spheroidRecord.Attributes[2].ToString(), CultureInfo.InvariantCulture.NumberFormat)
              };
            }
            break;
           case "PRIMEM":
            _projectedSystem.GeographicCS.PrimeMeridian = new PrimeM
            {
             name = baseElement.Attributes[0].ToString(),
             DegreeOffsetFromGreenwich = Convert.ToDouble(baseElement.Attributes[1].ToString(), CultureInfo.InvariantCulture.NumberFormat)
            };
            break;
           // The conversion factor is kept as text, unlike the spheroid and prime meridian
           // numbers.
           case "UNIT":
            _projectedSystem.GeographicCS.Unit = new Unit
            {
             name = baseElement.Attributes[0].ToString(),
             conversionFactor = baseElement.Attributes[1].ToString()
            };
            break;
          }
         }
        }
        break;

       case "PROJECTION":
        _projectedSystem.ProjectionName = element.Attributes[0].ToString();
        break;

       case "PARAMETER":
        // Parameters creates its dictionary on first access, so Add needs no set-up;
        // StringDictionary keys are case-insensitive, and a repeated parameter name throws.
        _projectedSystem.Parameters.Add(element.Attributes[0].ToString(), element.Attributes[1].ToString());
        break;

       case "UNIT":
        _projectedSystem.ProjectionUnit = new Unit();
        _projectedSystem.ProjectionUnit.name = element.Attributes[0].ToString();
        _projectedSystem.ProjectionUnit.conversionFactor = element.Attributes[1].ToString();
        break;
      }
     }
    }
   }
   else
   {
    // The root name is not checked here: any root other than PROJCS, whether GEOGCS or anything
    // else, is read as a geographic system.
    _geographicCoordinates = new GeoCS();
    _geographicCoordinates.Name = rootWKT.Attributes[0].ToString();

    for (int i=0; i < rootWKT.ChildElements.Count; i++)
    {
     var element = rootWKT.ChildElements[i] as ProjectionWKTElement;

     if (element != null)
     {
      switch (element.name)
      {
       case "DATUM":
        _geographicCoordinates.Datum = new GeoDatum();
        _geographicCoordinates.Datum.Name = element.Attributes[0].ToString();
        var spheroidRecord = element.ChildElements[0] as ProjectionWKTElement;
        if (spheroidRecord != null)
        {
         if (spheroidRecord.name == "SPHEROID")
         {
          _geographicCoordinates.Datum.Spheroid = new Spheroid();
          _geographicCoordinates.Datum.Spheroid.name = spheroidRecord.Attributes[0].ToString();
          _geographicCoordinates.Datum.Spheroid.a = Convert.ToDouble(spheroidRecord.Attributes[1].ToString(), CultureInfo.InvariantCulture.NumberFormat);
          _geographicCoordinates.Datum.Spheroid.b = Convert.ToDouble(spheroidRecord.Attributes[2].ToString(), CultureInfo.InvariantCulture.NumberFormat);
         }
        }
        break;
       case "PRIMEM":
        _geographicCoordinates.PrimeMeridian = new PrimeM();
        _geographicCoordinates.PrimeMeridian.name = element.Attributes[0].ToString();
        _geographicCoordinates.PrimeMeridian.DegreeOffsetFromGreenwich = Convert.ToDouble(element.Attributes[1].ToString(), CultureInfo.InvariantCulture.NumberFormat);
        break;
       case "UNIT":
        _geographicCoordinates.Unit = new Unit();
        _geographicCoordinates.Unit.name = element.Attributes[0].ToString();
        _geographicCoordinates.Unit.conversionFactor = element.Attributes[1].ToString();
        break;
      }
     }
    }
   }
  }

  /// <summary>
  /// Walks the text one character at a time. Text up to the first opening bracket names the
  /// element, and later opening brackets start child elements read by recursion. Quoted text, and
  /// unquoted text between commas, become attributes, and a closing bracket ends the element. For
  /// example PROJCS["P",GEOGCS["G"],UNIT["Meter",1.0]] yields PROJCS with attribute P and two
  /// children: GEOGCS with G, and UNIT with Meter and 1.0.
  /// </summary>
  private void ExtractWKTProjectionTokens(ref string content, ProjectionWKTElement toElement, bool readingElement)
  {
   //Simple parser of the text content.
   var sb = new StringBuilder();
   // While readString is set, commas and brackets are kept as text; a closing quote adds the
   // collected text as an attribute even when it is empty.
   bool readString = false;

   // Whitespace is dropped everywhere, inside quotes too, so a quoted name NAD 83 is stored as
   // NAD83.
   while (content.Length > 0)
   {
    var c = content[0];
    content = content.Substring(1);

    // Brackets inside quotes fall through to the default branch and are kept as text.
    if ((c == '[' || c == '(') && !readString)
    {
     if (readingElement)
     {
      //We're reading an element already and encountered another element; so, extract this second element as well.
      var wktElement = new ProjectionWKTElement();
      wktElement.name = sb.ToString();
      toElement.ChildElements.Add(wktElement);
      sb.Remove(0, sb.Length);
      // The recursive call returns after the child's closing bracket, so this loop resumes with
      // the parent's next attribute or child.
      ExtractWKTProjectionTokens(ref content, wktElement, readingElement);
      continue; //done.
     }
     else
     {
      //We weren't reading an element. This element is the one element we're going to extract attributes from.
      toElement.name = sb.ToString();
      sb.Remove(0, sb.Length);
      readingElement = true;
      continue;
     }

     //Do not process the depth characters in the else statement below...
    }
    else if (c == '"')
    {
     //Attribute delimiter char...
     if (!readString)
     {
      //We haven't read an attribute and we encountered a new one.
      readString = true;
     }
     else
     {
      //We're finished reading this attribute; append to element.
      toElement.Attributes.Add(sb.ToString());
      sb.Remove(0, sb.Length);
      readString = false;
     }
    }
    else if ((c == ']' || c == ')') && !readString)
    {
     //End of element character...
     if (sb.Length > 0)
     {
      // Unquoted text such as a number is flushed at the closing bracket or at the next comma.
      // After a quoted attribute the buffer is already empty, so nothing is added twice.
      toElement.Attributes.Add(sb.ToString());
      sb.Remove(0, sb.Length);
     }

     readingElement = false;
     return;
    }
    else if (c == ',' && !readString)
    {
     //Attribute delimiter char...
     if (sb.Length > 0)
     {
      toElement.Attributes.Add(sb.ToString());
      sb.Remove(0, sb.Length);
     }
    }
    else if ((c == ' ') || (c == '\t') || (c == '\r') || (c == '\n'))
    {
     //ignore extraneous characters
     continue;
    }
    else
    {
     //default...
     sb.Append(c);
    }
   }
  }
 }

 //Projection elements:
 //as a workaround for dealing with class hierarchies used in other subclasses within .prj files...
 internal class ProjectionWKTElement
 {
  public string name;
  /// <summary>
  /// Attributes holds the element's values as strings in order of appearance, and ChildElements
  /// holds the nested ProjectionWKTElement objects.
  /// </summary>
  public ArrayList Attributes = new ArrayList();
  public ArrayList ChildElements = new ArrayList();
 }

 public class ProjCS
 {
  private string _projectionAndCSName;
  private string _projectionName;
  private Unit _unit;
  private GeoCS _geographicCS;
  private StringDictionary _projectionParameters;

  public string ProjectionAndCSName
  {
   get { return _projectionAndCSName; }
   set { _projectionAndCSName = value; }
  }

  public string ProjectionName
  {
   get { return _projectionName; }
   set { _projectionName = value; }
  }

  public Unit ProjectionUnit
  {
   get { return _unit; }
   set { _unit = value; }
  }

  public GeoCS GeographicCS
  {
   get { return _geographicCS; }
   set { _geographicCS = value; }
  }

  public StringDictionary Parameters
  {
   get
   {
    // Created lazily, so callers and the parser can add parameters without assigning a dictionary
    // first.
    if (_projectionParameters == null)
     _projectionParameters = new StringDictionary();
    return _projectionParameters;
   }
   set { _projectionParameters = value; }
  }
 }

 public class Unit
 {
  public string name;
  public string conversionFactor;
 }

 public class GeoCS
 {
  private string _name;
  private Unit _unit;
  private GeoDatum _datum;
  private PrimeM _primem;

  public Unit Unit
  {
   get
   {
    return _unit;
   }
   set
   {
    _unit = value;
   }
  }
  public GeoDatum Datum
  {
   get
   {
    return _datum;
   }
   set
   {
    _datum = value;
   }
  }
  public string Name
  {
   get
   {
    return _name;
   }
   set
   {
    _name = value;
   }
  }
  public PrimeM PrimeMeridian
  {
   get
   {
    return _primem;
   }
   set
   {
    _primem = value;
   }
  }

 }

 public class GeoDatum
 {
  public string Name;
  public Spheroid Spheroid;
 }

 public class Spheroid
 {
  public string name;
  public double a, b;
 }

 public class PrimeM
 {
  public string name;
  public double DegreeOffsetFromGreenwich;
 }
}
