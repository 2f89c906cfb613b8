/*
 * Holds program-wide state as public static fields that any code in the namespace can read and
 * replace. The lists are created empty when the type is first used, while fs, TipoGeom, TipoDado,
 * ArquivoSHP and LTOTCALC start as null.
 */
using System;
using System.Collections.Generic;
using DotSpatial.Data;



namespace MELROVAN
{
    public static class Globais
    {
        /// <summary>
        /// Typed as the DotSpatial feature set interface, so any implementation of it can be
        /// stored.
        /// </summary>
        public static IFeatureSet fs;
        public static string TipoGeom;
        public static string TipoDado;

        public static string ArquivoSHP;

        public static List<double> LD = new List<double>();
        public static List<DateTime> LDATAS = new List<DateTime>();
        public static List<List<List<int>>> LPaletaCores = new List<List<List<int>>>();
        public static List<List<int>> CORESFX = new List<List<int>>();
        public static List<List<double>> VALORESFX = new List<List<double>>();
        public static List<string> VDISCRETOS = new List<string>();
        public static int METODO = 0;
        public static Autodesk.AutoCAD.Geometry.Point3dCollection points = new Autodesk.AutoCAD.Geometry.Point3dCollection();
        /// <summary>
        /// Starts at 1.
        /// </summary>
        public static int PassoLeitura = 1;
        public static string txtNomeMapa = "";

        public static double maxAresta = 40;

        public static List<List<int>> EstaPaleta = new List<List<int>>();

        /// <summary>
        /// Each inner list is one polygon's point sequence.
        /// </summary>
        public static List<List<Autodesk.AutoCAD.Geometry.Point3d>> VPoligonos = new List<List<Autodesk.AutoCAD.Geometry.Point3d>>(); //Pontos dos poligonos criando curvas
        public static int FATAJU = 1;

        /// <summary>
        /// Unlike the other lists, it is not created here, so it must be assigned before any
        /// element access.
        /// </summary>
        public static List<List<double>> LTOTCALC;

    }
}
