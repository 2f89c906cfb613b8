/*
 * Adds Civil 3D commands that report on or reshape a TIN surface in the active drawing. Each
 * method marked CommandMethod first passes LicenseSystem.CheckLogin and does nothing when it
 * fails. The smoothing methods open the first surface returned by GetSurfaceIds for write and
 * build a rectangular region from that surface's X/Y extents. They then run a Natural Neighbor
 * Interpolation or kriging smoothing with a chosen point-output mode and print how many points
 * were produced. Work runs inside a transaction that is committed on success. Errors are written
 * to the command line and the transaction is aborted, so partial edits are rolled back.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoCADApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AGK_Translation_Loader;
using Teltano;
using Autodesk.AutoCAD.ApplicationServices;
using MsgBoxStyle = Microsoft.VisualBasic.MsgBoxStyle;
using MidpointRounding = System.MidpointRounding;
using Interaction = Microsoft.VisualBasic.Interaction;
using Exception = System.Exception;

namespace Comandos
    {
    public partial class Comandos
        
        {
        /// <summary>
        /// Reports statistics for the first surface in the drawing in a single message box: 2D and
        /// 3D area, minimum, maximum and mean slope, minimum, maximum and mean elevation, and point
        /// and triangle counts. Every label and unit comes from localized text looked up by key
        /// through I18n.TXT.
        /// </summary>
        [CommandMethod("AgkSEst")]
        public void EstSup()
          {
          if (LicenseSystem.CheckLogin())
          {
            // Makes the code-page encodings available to Encoding.GetEncoding for the rest of the
            // process; the same call opens every command here.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Editor editor = AutoCADApp.DocumentManager.MdiActiveDocument.Editor;
            // With no surfaces, the else branch shows a localized message and no transaction is
            // started.
            if (civilDocument.GetSurfaceIds().Count > 0)
              {
              // The using block disposes the transaction even when the catch below does not handle
              // an exception.
              using (Transaction transaction = AutoCADApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
              {
              // Only Autodesk.AutoCAD.Runtime.Exception is caught here, so any other exception
              // type, for example from the TinSurface cast, leaves the command unhandled.
              try
                  {
                  ObjectId surfaceId = civilDocument.GetSurfaceIds()[0];
                  // The cast assumes the first surface is a TIN surface; read access is enough
                  // because nothing is modified.
                  TinSurface surface = (TinSurface)surfaceId.GetObject(OpenMode.ForRead);
                  TerrainSurfaceProperties terrainProperties = surface.GetTerrainProperties();
                  GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
                  TinSurfaceProperties tinProperties = surface.GetTinProperties();

                  // Each value is rounded to two decimals with halves going away from zero, so
                  // 2.125 shows as 2.13. Grades are multiplied by 100 first, so a slope of 0.0523
                  // shows as 5.23. Blank lines separate the area, slope, elevation and count
                  // groups.
                  Interaction.MsgBox(
                    AGK_Translation_Loader.I18n.TXT("@cmd_string65") + Conversions.ToString(Math.Round(terrainProperties.SurfaceArea2D, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string66") + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string67") + Conversions.ToString(Math.Round(terrainProperties.SurfaceArea3D, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string66") + "\n\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string68") + Conversions.ToString(Math.Round(terrainProperties.MinimumGradeOrSlope * 100.0, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string69") + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string70") + Conversions.ToString(Math.Round(terrainProperties.MaximumGradeOrSlope * 100.0, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string69") + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string71") + Conversions.ToString(Math.Round(terrainProperties.MeanGradeOrSlope * 100.0, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string69") + "\n\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string72") + Conversions.ToString(Math.Round(generalProperties.MinimumElevation, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string73") + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string74") + Conversions.ToString(Math.Round(generalProperties.MaximumElevation, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string73") + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string75") + Conversions.ToString(Math.Round(generalProperties.MeanElevation, 2, MidpointRounding.AwayFromZero)) + AGK_Translation_Loader.I18n.TXT("@cmd_string73") + "\n\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string76") + Conversions.ToString(generalProperties.NumberOfPoints) + "\n" +
                    AGK_Translation_Loader.I18n.TXT("@cmd_string77") + Conversions.ToString(tinProperties.NumberOfTriangles),
                    MsgBoxStyle.Information, AGK_Translation_Loader.I18n.TXT("@cmd_string78"));
                  // Committing ends the read-only transaction; no object was changed.
                  transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                  // The VB runtime error state is set and then cleared around the handling,
                  // leaving Err clear once the command returns.
                  ProjectData.SetProjectError(ex);
                  editor.WriteMessage(ex.Message);
                  transaction.Abort();
                  ProjectData.ClearProjectError();
                }
              }
            }
            else
            {
              Interaction.MsgBox(AGK_Translation_Loader.I18n.TXT("@cmd_string64"), MsgBoxStyle.OkOnly, null);
            }
          }
          }
        /// <summary>
        /// Smooths the first surface by Natural Neighbor Interpolation at a user-given number of
        /// random points spread over the surface's bounding rectangle.
        /// </summary>
        [CommandMethod("AgkSmRnd")]
        public void AgkSmRnd()
        {
        if (LicenseSystem.CheckLogin())
        {
          Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
          CivilDocument civilDocument = CivilApplication.ActiveDocument;
          Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          // This transaction is not wrapped in using; the try/catch below is what commits or
          // aborts it.
          Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
          Editor editor = mdiActiveDocument.Editor;
          try
            {
            ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
            if (surfaceIds.Count > 0)
              {
              ObjectId surfaceId = surfaceIds[0];
              PromptIntegerOptions options = new PromptIntegerOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string25"));
              // Empty, zero and negative entries are rejected at the prompt, so an accepted count
              // is at least 1.
              options.AllowNone = false;
              options.AllowZero = false;
              options.AllowNegative = false;
              // The prompt value is turned into a string and parsed back to an int through the VB
              // Conversions helper; the prompt status is not checked before Value is read.
              int quantidade = Conversions.ToInteger(editor.GetInteger(options).Value.ToString());
                TinSurface surface = (TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
                GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
                Point3dCollection region = new Point3dCollection();
                // The four corners trace the surface's bounding box at z = 0. For X 100..300 and Y
                // 50..150 they are (100,50), (100,150), (300,150) and (300,50).
                region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
                region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
                region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
                region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
                SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
                outputOptions.OutputLocations = SurfacePointOutputLocationsType.RandomPoints;
                outputOptions.RandomPointsNumber = quantidade;
                // The region is passed as the only entry of the array, so output points are
                // generated inside that one rectangle.
                outputOptions.OutputRegions = new Point3dCollection[] { region };
                // The smoothing operation returned here carries the generated points, and their
                // count is what gets printed.
                SurfaceOperationSmooth smoothOperation = surface.SmoothSurfaceByNNI(outputOptions);
                editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string26") + " {0}\n", new object[] { smoothOperation.OutPutPoints.Count });
              }
            else
              {
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
              }
            // Commit also runs after the no-surface message; the transaction then holds no
            // changes.
            transaction.Commit();
            }
          catch (Exception ex)
            {
            ProjectData.SetProjectError(ex);
            editor.WriteMessage(ex.Message);
            transaction.Abort();
            ProjectData.ClearProjectError();
            }
          }
        }

      /// <summary>
      /// Smooths the first surface by Natural Neighbor Interpolation using the surface's triangle
      /// centroids inside its bounding rectangle as output locations. The user is not prompted for
      /// any value.
      /// </summary>
      [CommandMethod("AgkSmCnt")]
        public void AgkSmCnt()
        {
        if (LicenseSystem.CheckLogin())
        {
          Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
          CivilDocument civilDocument = CivilApplication.ActiveDocument;
          Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
          Editor editor = mdiActiveDocument.Editor;
          try
            {
            ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
            if (surfaceIds.Count > 0)
              {
              ObjectId surfaceId = surfaceIds[0];
              TinSurface surface = (TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
              GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
              Point3dCollection region = new Point3dCollection();
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
              // In Centroids mode the operation itself chooses the output points, so no count or
              // spacing is set.
              outputOptions.OutputLocations = SurfacePointOutputLocationsType.Centroids;
              outputOptions.OutputRegions = new Point3dCollection[] { region };
              SurfaceOperationSmooth smoothOperation = surface.SmoothSurfaceByNNI(outputOptions);
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string26") + " {0}\n", new object[] { smoothOperation.OutPutPoints.Count });
            }
            else
              {
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
              }
            transaction.Commit();
            }
          catch (Exception ex)
            {
            ProjectData.SetProjectError(ex);
            editor.WriteMessage(ex.Message);
            transaction.Abort();
            ProjectData.ClearProjectError();
            }
          }
        }
        /// <summary>
        /// Sets a maximum triangle length on every surface in the drawing and rebuilds each one. A
        /// single transaction covers all of them, so one failure aborts the changes to every
        /// surface.
        /// </summary>
        [CommandMethod("AgkMxTri")]
        public void AgkMxTri()
        {
        if (LicenseSystem.CheckLogin())
        {
          Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
          CivilDocument civilDocument = CivilApplication.ActiveDocument;
          Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
          Editor editor = mdiActiveDocument.Editor;
          try
            {
            PromptDoubleOptions options = new PromptDoubleOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string27"));
            options.AllowNone = false;
            // Zero, negative and empty input are refused, so the length applied below is always
            // greater than zero.
            options.AllowZero = false;
            options.AllowNegative = false;
            PromptDoubleResult result = editor.GetDouble(options);
            // A cancelled or otherwise non-OK prompt aborts the still-empty transaction and leaves
            // without touching any surface.
            if (result.Status != PromptStatus.OK)
              {
              transaction.Abort();
              return;
              }
            double value = result.Value;
            double tamanho = Conversions.ToDouble(value.ToString());
            ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
            // Every surface is cast to TinSurface. A surface of another type throws, the catch
            // aborts the transaction, and surfaces already processed in this loop are rolled back
            // as well.
            foreach (ObjectId surfaceId in surfaceIds)
              {
                TinSurface surface =
                   (TinSurface)surfaceId
                   .GetObject(OpenMode.ForWrite);

                surface.GetGeneralProperties();
                // UseMaximumTriangleLength must be turned on for the MaximumTriangleLength value
                // to take part in the build.
                surface
                   .BuildOptions
                   .UseMaximumTriangleLength = true;
                surface
                   .BuildOptions
                   .MaximumTriangleLength = tamanho;
                // Rebuilding applies the changed build options; the rebuilt triangles are written
                // when the transaction commits.
                surface.Rebuild();
              }
            transaction.Commit();
            }
          catch (Exception ex)
            {
            ProjectData.SetProjectError(ex);
            editor.WriteMessage(ex.Message);
            transaction.Abort();
            ProjectData.ClearProjectError();
            }
          }
        }
        /// <summary>
        /// Smooths the first surface by Natural Neighbor Interpolation on a square grid over its
        /// bounding rectangle, with the spacing given by the user.
        /// </summary>
        [CommandMethod("AgkSmGrd")]
        public void AgkSmGrd()
        {
        if (LicenseSystem.CheckLogin())
        {
          Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
          CivilDocument civilDocument = CivilApplication.ActiveDocument;
          Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
          Editor editor = mdiActiveDocument.Editor;
          try
            {
            ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
            if (surfaceIds.Count > 0)
              {
              PromptDistanceOptions options = new PromptDistanceOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string28"));
              // GetDistance accepts a typed value or two picked points. Its status is not checked,
              // and the value goes through a string round trip before use as the spacing.
              double grade = Conversions.ToDouble(editor.GetDistance(options).Value.ToString());
              ObjectId surfaceId = surfaceIds[0];
              TinSurface surface = (TinSurface)surfaceId
                .GetObject(OpenMode.ForWrite);
              GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
              Point3dCollection region = new Point3dCollection();
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
              outputOptions.OutputLocations = SurfacePointOutputLocationsType.GridBased;
              outputOptions.OutputRegions = new Point3dCollection[] { region };
              // The same spacing is used on both axes with zero rotation. A rectangle 200 wide and
              // 100 high at spacing 10 gives a grid of about 21 by 11 positions, depending on how
              // the operation treats the borders.
              outputOptions.GridSpacingX = grade;
              outputOptions.GridSpacingY = grade;
              outputOptions.GridOrientation = 0.0;
              SurfaceOperationSmooth smoothOperation = surface.SmoothSurfaceByNNI(outputOptions);
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string26") + " {0}\n", new object[] { smoothOperation.OutPutPoints.Count });
            }
            else
              {
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
              }
            transaction.Commit();
            }
          catch (Exception ex)
            {
            ProjectData.SetProjectError(ex);
            editor.WriteMessage(ex.Message);
            transaction.Abort();
            ProjectData.ClearProjectError();
            }
          }
       }
/// <summary>
/// Smooths the first surface by Natural Neighbor Interpolation at the midpoints of the surface's
/// triangle edges. The edges come from the surface's own triangles.
/// </summary>
[CommandMethod("AgkSmEdg")]
public void AgkSmEdg()
  {
  if (LicenseSystem.CheckLogin())
  {
    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    CivilDocument civilDocument = CivilApplication.ActiveDocument;
    Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
    Editor editor = mdiActiveDocument.Editor;
    try
      {
      ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
      if (surfaceIds.Count > 0)
        {
        ObjectId surfaceId = surfaceIds[0];
        TinSurface surface = (TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
        GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
        Point3dCollection region = new Point3dCollection();
        region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
        region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
        region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
        region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
        SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
        outputOptions.OutputLocations = SurfacePointOutputLocationsType.EdgeMidPoints;
        // The triangles are copied into an array so the loop below can index them and count them
        // once.
        TinSurfaceTriangle[] triangles = Enumerable.ToArray((IEnumerable<TinSurfaceTriangle>)surface.GetTriangles(true));
        List<TinSurfaceEdge> edges = new List<TinSurfaceEdge>();
        int count = Enumerable.Count(triangles);
        // Three edges are added per triangle, so 10 triangles give 30 entries. An edge shared by
        // two triangles is added once for each of them, because the list is not deduplicated.
        for (int i = 0; i < count; i++)
        {
          edges.Add(triangles[i].Edge1);
          edges.Add(triangles[i].Edge2);
          edges.Add(triangles[i].Edge3);
        }
        // In EdgeMidPoints mode the Edges list tells the operation which edges to place output
        // points on.
        outputOptions.Edges = edges;
        SurfaceOperationSmooth smoothOperation = surface.SmoothSurfaceByNNI(outputOptions);
        editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string26") + " {0}\n", new object[] { smoothOperation.OutPutPoints.Count });
      }
      else
      {
        editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
      }
      transaction.Commit();
    }
    catch (Exception ex)
      {
      ProjectData.SetProjectError(ex);
      editor.WriteMessage(ex.Message);
      transaction.Abort();
      ProjectData.ClearProjectError();
      }
    }
  }
        /// <summary>
        /// Smooths the first surface by kriging and then rebuilds it. A failure is reported on the
        /// command line with an extra localized prefix before the exception text.
        /// </summary>
        public void AgkSmKgg()
          {
          Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
          CivilDocument civilDocument = CivilApplication.ActiveDocument;
          Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
          Editor editor = mdiActiveDocument.Editor;
          try
            {
            ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds();
            if (surfaceIds.Count > 0)
              {
              ObjectId surfaceId = surfaceIds[0];
              TinSurface surface = (TinSurface)surfaceId
                .GetObject(OpenMode.ForWrite);
              GeneralSurfaceProperties generalProperties = surface.GetGeneralProperties();
              Point3dCollection region = new Point3dCollection();
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MinimumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MaximumCoordinateY, 0.0));
              region.Add(new Point3d(generalProperties.MaximumCoordinateX, generalProperties.MinimumCoordinateY, 0.0));
              // Kriging takes two option objects: KrigingMethodOptions for the model and sample
              // vertices, and SurfacePointOutputOptions for where output points are placed.
              KrigingMethodOptions krigingOptions = new KrigingMethodOptions();
              SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
              outputOptions.OutputRegions = new Point3dCollection[] { region };
              outputOptions.RandomPointsNumber = 100;
              // The semivariogram model is given as a raw numeric enum value rather than a named
              // member.
              krigingOptions.SemivariogramModel = (KrigingSemivariogramType)2048;
              krigingOptions.SampleVertices = (IEnumerable<TinSurfaceVertex>)surface.GetVerticesInsideBorder(region);
              // This assignment replaces the sample set from the previous line, so the smoothing
              // samples from the surface's Vertices collection.
              krigingOptions.SampleVertices = (IEnumerable<TinSurfaceVertex>)surface.Vertices;
              // The smoothing result is not read; instead the surface is rebuilt right after so
              // the edited surface reflects the change when committed.
              surface.SmoothSurfaceByKriging(krigingOptions, outputOptions);
              surface.Rebuild();
              }
            else
              {
              editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
              }
            transaction.Commit();
            }
          catch (Exception ex)
            {
            ProjectData.SetProjectError(ex);
            // The localized prefix is written straight before the exception message with no
            // separator added here.
            editor.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string29") + ex.Message);
            transaction.Abort();
            ProjectData.ClearProjectError();
            }
          }
        }
    }
