// PARALELISMO: the text style of the ERP (Weltetra) labels and tables, and where the ERP database is.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Npgsql;

namespace MELROVAN
{
    public partial class PARALELISMO
    {
        /// <summary>The text style of the ERP labels and tables (TCORTES, TREA, EITOS): "WELTETRA", Arial, made in the
        /// working drawing the first time and found there afterwards.</summary>
        public static ObjectId Weltetra_Estilo_Texto()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                TextStyleTable estilos = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                ObjectId id;
                if (estilos.Has("WELTETRA"))
                {
                    id = estilos["WELTETRA"];
                }
                else
                {
                    estilos.UpgradeOpen();
                    TextStyleTableRecord estilo = new TextStyleTableRecord { Name = "WELTETRA", FileName = "arial.ttf" };
                    id = estilos.Add(estilo);
                    tr.AddNewlyCreatedDBObject(estilo, true);
                }
                tr.Commit();
                return id;
            }
        }

        /// <summary>The ERP database's connection on the server that the settings (environment) name: WELTETRA_PGHOST
        /// (default this machine, 127.0.0.1) and WELTETRA_PGPORT (default 5432), in place of the fixed addresses of the code;
        /// user, password and database stay those of the unit.</summary>
        public static string ConexaoWeltetra(string conexao)
        {
            NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder(conexao);
            b.Host = Environment.GetEnvironmentVariable("WELTETRA_PGHOST") ?? "127.0.0.1";
            b.Port = Convert.ToInt32(Environment.GetEnvironmentVariable("WELTETRA_PGPORT") ?? "5432");
            return b.ConnectionString;
        }
    }
}
