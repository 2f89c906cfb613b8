/*
 * Builds PostgreSQL query strings, picks the unit code and connection string, and draws tables of
 * talhões into the active drawing's model space. The MontaSelect methods take every code as a
 * string and pass it through SomenteNumerico before concatenating it into the SQL text.
 * VerificaUnidadeWeltetra returns the unit code and also stores the connection string in the
 * shared static STRCONEXAO_WELTETRA. InserirTabelaWeltetra draws a table from separate lines and
 * texts through CriaLinha and CriaTexto, and each of those calls commits its own transaction.
 * Tabela_Dinamica_Weltetra instead builds one Table entity. Both table methods prompt for an
 * insertion point and add nothing if the user cancels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Media;
using Npgsql;
using System.IO;
using Teltano;
using System.IO.Compression;
using DotSpatial.Projections;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Internal;
using static MELROVAN.PARALELISMO;
using Autodesk.Gis.Map.Project;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;

using acadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Windows;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {

        //MANTÉM APENAS DÍGITOS, VÍRGULAS E ESPAÇOS PARA QUE O VALOR NÃO ALTERE O COMANDO SQL
        private static string SomenteNumerico(string VALOR)
        {
            // Null passes straight through, while any other string, even an empty one, goes to the
            // filter below.
            if (VALOR == null)
            {
                return null;
            }
            // Keeps the allowed characters in their order and drops the rest, so "1.234,5a"
            // becomes "1234,5". Commas and spaces are kept so that a list such as "3, 7,12" still
            // works inside an IN (...) clause.
            return new string(VALOR.Where(ch => (ch >= '0' && ch <= '9') || ch == ',' || ch == ' ').ToArray());
        }


        //PADRÃO TELTANO PARA BUSCA DE DADOS VLG
        public static string MontaSelect_VLG(string CODTAL, string CODSAF, string CODPRO)
        {

            //LINHA FIXA
            string StrSqlComando = "SELECT";

            //PERSONALIZADA (TUDO AQUI ENTRE AS ASPAS E O PONTO VIRGULA
            StrSqlComando = StrSqlComando + " cn02t.cn02codpro, cn02t.cn02codemp, cn02t.cn02funagr, cn02t.cn02cidade, cn02t.cn02flacla, sc10km, sc07t.sc07setor, sc07t.sc07dsc, fi15t.fi15codcf, fi15t.fi15nome, sc10t1.sc10comsol, ";
            // Builds the property–talhão key from the company code padded to three digits, then
            // the product code, then the talhão code, with a '0' inserted before single-digit
            // talhão codes. Company 1, product 345 and talhão 7 give "00134507", and talhão 12
            // gives "00134512".
            StrSqlComando = StrSqlComando + " CASE";
            StrSqlComando = StrSqlComando + "         WHEN length(trim(sc10t1.sc10cod :: text)) = 1 THEN";
            StrSqlComando = StrSqlComando + "             lpad(cn02t.cn02codemp :: text, 3, '0')";
            StrSqlComando = StrSqlComando + "             || trim(sc10t1.cn02codpro :: text)";
            StrSqlComando = StrSqlComando + "             || '0'";
            StrSqlComando = StrSqlComando + "             || trim(sc10t1.sc10cod :: text)";
            StrSqlComando = StrSqlComando + "         ELSE";
            StrSqlComando = StrSqlComando + "             lpad(cn02t.cn02codemp :: text, 3, '0')";
            StrSqlComando = StrSqlComando + "             || trim(sc10t1.cn02codpro :: text)";
            StrSqlComando = StrSqlComando + "             || trim(sc10t1.sc10cod :: text)";
            StrSqlComando = StrSqlComando + "     END AS ChavePropriedadeTalhao,";
            // Together with the GROUP BY below, this returns the smallest part value among the
            // rows merged into each group.
            StrSqlComando = StrSqlComando + "     MIN(sc10parte) AS PARTE,";
            StrSqlComando = StrSqlComando + "     (";
            // This scalar subquery must match at most one fi15t row per cn02foresc, otherwise
            // PostgreSQL raises an error when the query runs.
            StrSqlComando = StrSqlComando + "         SELECT fi15cidade";
            StrSqlComando = StrSqlComando + "         FROM fi15t";
            StrSqlComando = StrSqlComando + "         WHERE fi15t.fi15codcf = cn02t.cn02foresc";
            StrSqlComando = StrSqlComando + "     ) AS cidade,";

            // ADIÇÃO DOS CAMPOS DE KM (DISTÂNCIA DO RATEIO) COM COALESCE PARA TRATAR NULOS
            StrSqlComando = StrSqlComando + "     COALESCE((";
            // The three subqueries here are identical except for the cn02cempun value, and each
            // fetches the distance for one unit. COALESCE turns a missing row into 0, so these
            // columns are never NULL.
            StrSqlComando = StrSqlComando + "         SELECT t16.cn02kmemp";
            StrSqlComando = StrSqlComando + "         FROM cn02t16 t16";
            StrSqlComando = StrSqlComando + "         WHERE t16.cn02codemp = cn02t.cn02codemp";
            StrSqlComando = StrSqlComando + "           AND t16.cn02codpro = cn02t.cn02codpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02seqpro = cn02t.cn02seqpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02cempun = 1";
            StrSqlComando = StrSqlComando + "     ), 0) AS km_pitangueiras,";

            StrSqlComando = StrSqlComando + "     COALESCE((";
            StrSqlComando = StrSqlComando + "         SELECT t16.cn02kmemp";
            StrSqlComando = StrSqlComando + "         FROM cn02t16 t16";
            StrSqlComando = StrSqlComando + "         WHERE t16.cn02codemp = cn02t.cn02codemp";
            StrSqlComando = StrSqlComando + "           AND t16.cn02codpro = cn02t.cn02codpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02seqpro = cn02t.cn02seqpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02cempun = 22";
            StrSqlComando = StrSqlComando + "     ), 0) AS km_sertaozinho,";

            StrSqlComando = StrSqlComando + "     COALESCE((";
            StrSqlComando = StrSqlComando + "         SELECT t16.cn02kmemp";
            StrSqlComando = StrSqlComando + "         FROM cn02t16 t16";
            StrSqlComando = StrSqlComando + "         WHERE t16.cn02codemp = cn02t.cn02codemp";
            StrSqlComando = StrSqlComando + "           AND t16.cn02codpro = cn02t.cn02codpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02seqpro = cn02t.cn02seqpro";
            StrSqlComando = StrSqlComando + "           AND t16.cn02cempun = 21";
            // This line has no trailing comma because it is the last column before FROM.
            StrSqlComando = StrSqlComando + "     ), 0) AS km_ibitiuva";

            // Because these are inner joins, any talhão without a matching row in sc10t3, sc07t,
            // cn02t or fi15t is left out of the result.
            StrSqlComando = StrSqlComando + " FROM sc10t1";
            StrSqlComando = StrSqlComando + " INNER JOIN sc10t3";
            StrSqlComando = StrSqlComando + "     ON sc10t3.cn02codemp = sc10t1.cn02codemp";
            StrSqlComando = StrSqlComando + "     AND sc10t3.cn02codpro = sc10t1.cn02codpro";
            StrSqlComando = StrSqlComando + "     AND sc10t3.cn02seqpro = sc10t1.cn02seqpro";
            StrSqlComando = StrSqlComando + "     AND sc10t3.sc10cod = sc10t1.sc10cod";
            StrSqlComando = StrSqlComando + "     AND sc10t3.sc10letra = sc10t1.sc10letra";
            StrSqlComando = StrSqlComando + " INNER JOIN sc07t";
            StrSqlComando = StrSqlComando + "     ON sc07t.sc01codemp = sc10t1.cn02codemp";
            StrSqlComando = StrSqlComando + "     AND sc07t.sc07setor = sc10t1.sc07setor";
            StrSqlComando = StrSqlComando + " INNER JOIN cn02t";
            StrSqlComando = StrSqlComando + "     ON cn02t.cn02codemp = sc10t1.cn02codemp";
            StrSqlComando = StrSqlComando + "     AND cn02t.cn02codpro = sc10t1.cn02codpro";
            StrSqlComando = StrSqlComando + "     AND cn02t.cn02seqpro = sc10t1.cn02seqpro";
            StrSqlComando = StrSqlComando + " INNER JOIN fi15t";
            StrSqlComando = StrSqlComando + "     ON fi15t.fi15codcf = cn02t.fi15codcf";
            StrSqlComando = StrSqlComando + "     AND fi15t.fi15emp05 = cn02t.fi15emp05";
            StrSqlComando = StrSqlComando + "     AND fi15t.fi15flagcf = cn02t.fi15flagcf";


            // Each filter value goes through SomenteNumerico before concatenation, so only digits,
            // commas and spaces reach the SQL text.
            StrSqlComando = StrSqlComando + " WHERE cn02t.cn02codpro = " + SomenteNumerico(CODPRO);
            StrSqlComando = StrSqlComando + "   AND sc10t1.sc10cod = " + SomenteNumerico(CODTAL);
            // Only records whose active flag is 'S' are returned.
            StrSqlComando = StrSqlComando + "   AND sc10ativo = 'S'";
            StrSqlComando = StrSqlComando + "   AND sc10safra = " + SomenteNumerico(CODSAF);

            // GROUP BY
            StrSqlComando = StrSqlComando + " GROUP BY";
            // Every non-aggregated column in the select list must appear here, as PostgreSQL
            // requires. Columns that are listed here but not selected only split the groups
            // further.
            StrSqlComando = StrSqlComando + "     cn02t.cn02codpro,cn02t.cn02codemp,cn02t.cn02seqpro,cn02t.cn02funagr,cn02t.cn02cidade,cn02t.cn02flacla,cn02t.cn02incra,sc10km,sc07t.sc07setor,sc07t.sc07dsc,fi15t.fi15codcf,fi15t.fi15nome,fi15t.fi15fonec,fi15t.fi15foner,fi15t.fi15celcf,sc10t1.sc10cod,sc10t1.cn02codpro,cn02t.cn02foresc,sc10t3.sc10safra,sc10t1.sc10comsol,cn02t.cn02flacla;";

            // Shows the final SQL in a modal box, so the method does not return until the user
            // closes it.
            MessageBox.Show("RETORNO VLG:\n\n" + StrSqlComando);

            return StrSqlComando;
        }


        //PADRÃO TELTANO PARA BUSCA DE DADOS VTB
        public static string MontaSelect_VTB(string CODIGOS_SELECT, string CODSAF, string CODPRO)
        {
            // Same shape as the VLG query, but the key has no company prefix: product 345 with
            // talhão 7 gives "34507". CODIGOS_SELECT is a comma-separated list of talhão codes
            // placed inside IN (...), and rows come back ordered by talhão code.
            return

            "select" + // LINHA FIXA

            " sc10t1.sc10cod,sc10areaha, sc10km, sc10t1.cn02codpro," + // PERSONALIZADA DE ACORDO COM O QUE SE PRECISA

            " sc10t3.sc23codvar,sc10dtplan,sc10corte,sc10safra, sc10parte," + // PERSONALIZADA DE ACORDO COM O QUE SE PRECISA

            " sc23t.sc23codvar,sc23desvar," + // PERSONALIZADA DE ACORDO COM O QUE SE PRECISA

            " sc30t.sc30codigo,sc30descri," + // PERSONALIZADA DE ACORDO COM O QUE SE PRECISA

            " case " + // LINHA FIXA
            " when length(trim(sc10t1.sc10cod :: text)) = 1 then" + // LINHA FIXA
            " trim(sc10t1.cn02codpro :: text) || '0' || trim(sc10t1.sc10cod :: text)" + // LINHA FIXA
            " else " + // LINHA FIXA
            " trim(sc10t1.cn02codpro :: text) || trim(sc10t1.sc10cod :: text)" + // LINHA FIXA
            " end as ChavePropriedadeTalhao" + // LINHA FIXA

            " from sc10t1" + // LINHA FIXA

            " inner join sc10t3" + // LINHA FIXA

            " on sc10t3.cn02codemp = sc10t1.cn02codemp" + // LINHA FIXA

            " and sc10t3.cn02codpro = sc10t1.cn02codpro" + // LINHA FIXA

            " and sc10t3.cn02seqpro = sc10t1.cn02seqpro" + // LINHA FIXA

            " and sc10t3.sc10cod = sc10t1.sc10cod" + // LINHA FIXA

            " and sc10t3.sc10letra = sc10t1.sc10letra" + // LINHA FIXA

            " inner join sc23t" + // LINHA FIXA

            " on sc23t.sc01codemp = sc10t3.cn02codemp" + // LINHA FIXA

            " and sc23t.sc23codvar = sc10t3.sc23codvar" + // LINHA FIXA

            " inner join sc31t" + // LINHA FIXA

            " on sc31t.sc01codemp = sc10t1.cn02codemp" + // LINHA FIXA

            " and sc31t.sc31codigo = sc10t1.sc31codigo" + // LINHA FIXA

            " inner join sc30t" + // LINHA FIXA    //LEVOU PARA O VENDA30

            " on sc30t.sc01codemp = sc31t.sc01codemp" + // LINHA FIXA

            " and sc30t.sc30codigo = sc31t.sc30codigo" + // LINHA FIXA

            " where sc10t1.cn02codpro = " + SomenteNumerico(CODPRO) + // LINHA FIXA

            " and sc10ativo = 'S'" + // LINHA FIXA

            " and sc10t1.sc10cod in (" + SomenteNumerico(CODIGOS_SELECT) + ")" + // CADA FUNÇÃO REQUER QUAIS AS VARIAVEIS NECESSÁRIAS

            " and sc10safra = " + SomenteNumerico(CODSAF) // LINHA FIXA (SAFRA)

            + " ORDER BY sc10cod"; // LINHA FIXA

        }



        //PADRÃO TELTANO PARA BUSCA DE DADOS VCK
        public static string MontaSelect_VCK(string CODIGOS_SELECT, string CODUNI, string CODSAF)
        {
            // Lists the active talhões of one safra and one company, one row per distinct
            // combination of the grouped columns, each with the lowest part number in its group.
            return

                          "select sc10t1.sc10cod,sc10areaha, sc10km, sc31codigo, min(sc10parte) as sc10parte, sc10t1.cn02codpro, sc10t1.cn02seqpro" + // LINHA FIXA SINDOA PERSONALIZADMENTE AO PROGRAMA QUE VAI USAR
                          " from sc10t1" + // LINHA FIXA
                          " inner join sc10t3" + // LINHA FIXA
                          " on sc10t3.cn02codemp = sc10t1.cn02codemp" + // LINHA FIXA
                          " and sc10t3.cn02codpro = sc10t1.cn02codpro" + // LINHA FIXA
                          " and sc10t3.cn02seqpro = sc10t1.cn02seqpro" + // LINHA FIXA
                          " and sc10t3.sc10cod = sc10t1.sc10cod" + // LINHA FIXA
                          " and sc10t3.sc10letra = sc10t1.sc10letra" + // LINHA FIXA
                          " where sc10ativo = 'S'" +
                          " and sc10safra = " + SomenteNumerico(CODSAF) + // PERSONALIZADO PARA A SAFRA QUE DEVE BUSCAR O ARQUIVO
                          " and sc10t1.cn02codemp = " + SomenteNumerico(CODUNI) + // PERSONALIZADO PARA A EMPRESA QUE DEVE BUSCAR O ARQUIVO
                          " group by sc10t1.sc10cod,sc10areaha, sc10km, sc31codigo, sc10t1.cn02codpro, sc10t1.cn02seqpro, sc10t1.cn02codpro" + // LINHA FIXA
                          " ORDER BY sc10cod"; // LINHA FIXA




        }



        /// <summary>
        /// Returns the unit code to use in queries and sets STRCONEXAO_WELTETRA as a side effect.
        /// The user is asked only when the config file is missing.
        /// </summary>
        public static string VerificaUnidadeWeltetra()
        {
            // UNID gets a value on every path below: from the file, from the prompt, or "1" when
            // the prompt is cancelled, in which case no file is written and the next call prompts
            // again.
            string UNID;
            //SE ARQUIVO ESTA NO PC DO USUÁRIO
            if (File.Exists(@"c:\teltano\agrocad\config\weltetra.txt"))
            {
                //LELE O ARQUIVO
                using (StreamReader STFA = new StreamReader(@"c:\teltano\agrocad\config\WELTETRA.txt", Encoding.Default))
                {
                    // Only the first line of the file is used, with surrounding spaces trimmed.
                    UNID = STFA.ReadLine().Trim();
                    STFA.Close();
                }
            }
            else
            {
                //ARQUIVO NÃO EXISTE QUER SABER QUAL É A PLACA

                //SE UNIDADE NÃO ESTÁ REGISTRADA ENTÃO SOLICITA

                MessageBox.Show("Atenção ao prompt, sua unidade ainda não foi registrada.", "Unidade não registrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The unit number is asked for at the command line of the active drawing.
                Document actDoc = acadApp.DocumentManager.MdiActiveDocument;

                PromptIntegerOptions pInt = new PromptIntegerOptions("");

                //SE NÃO PEGAR O VALOR DA UNIDADE
                pInt.Message = "\nQual o número da sua unidade? ";//ENTÃO PEDE PARA DIGITAR
                // These three flags make the prompt accept only positive integers and refuse an
                // empty answer.
                pInt.AllowZero = false;
                pInt.AllowNegative = false;
                pInt.AllowNone = false;

                //recebe o valor informado para UNID 
                PromptIntegerResult pIntRes = actDoc.Editor.GetInteger(pInt);

                //SE DIGITADO O VALORZIN DA UNIDADE
                if (pIntRes.Status == PromptStatus.OK)
                {
                    // Format "0" writes the integer without separators, so 22 becomes "22" and the
                    // next run reads back exactly what was typed.
                    UNID = pIntRes.Value.ToString("0").Trim();

                    //GRAVA O ARQUIVO NO CAMINHO
                    using (StreamWriter sw = new StreamWriter(@"c:\teltano\agrocad\config\WELTETRA.txt"))
                    {
                        // Saving the answer lets later calls read the file and skip the prompt.
                        sw.WriteLine(UNID);
                        sw.Close();
                    }
                    acadApp.ShowAlertDialog("Unidade Registrada em c:\\teltano\\agrocad\\config\\WELTETRA.txt.");
                }
                else
                {
                    //SE NÃO PEGAR O VALOR DA UNIDADE ENTÃO CANCELA
                    UNID = "1";
                }
            }

            //-------------------------------------------------------------------------------------------

            if (UNID.Substring(0, 1) == "1")
            {

                // Only the first character decides the mapping. "1…" gives unit "1", "2…" gives
                // "22", and "3…" gives "1" on a different server and database, so a file line of
                // "21" still maps to "22".
                UNID = "1";
                STRCONEXAO_WELTETRA = "Server=10.0.3.220;User Id=app_user;Password=<password>;Database=weltetra;";

            }

            // These checks are separate ifs, but the value each branch writes cannot satisfy any
            // later check, so at most one branch runs.
            if (UNID.Substring(0, 1) == "2")
            {

                UNID = "22";
                STRCONEXAO_WELTETRA = "Server=10.0.3.220;User Id=app_user;Password=<password>;Database=weltetra;";

            }

            if (UNID.Substring(0, 1) == "3")
            {

                UNID = "1";
                STRCONEXAO_WELTETRA = "Server=192.168.1.5;User Id=app_user;Password=<password>;Database=quavalor;";

            }


            // Any other first character leaves UNID as it was read and leaves STRCONEXAO_WELTETRA
            // with whatever it held before; either way the field is passed through ConexaoWeltetra
            // here.
            STRCONEXAO_WELTETRA = ConexaoWeltetra(STRCONEXAO_WELTETRA);
            // Callers receive the unit code; the connection string reaches them only through the
            // shared static field.
            return UNID;
        }

        /// <summary>
        /// Draws the talhão table out of plain lines and single-line texts after sorting the rows
        /// by their integer talhão code. The fields used per row are 0 (talhão), 2 (variety), 3
        /// (planting), 4 (area), 5 (a value written to the right of the row) and 6 (cut).
        /// </summary>
        public static void InserirTabelaWeltetra(List<List<String>> LINHAS_TAB)
        {

            // Runs before any drawing, so the layer name that CriaLinha and CriaTexto assign is
            // prepared first.
            Cria_Layer("XREL_talhoes", System.Drawing.Color.Green);

            //PEGA TALHOEES DE ULTIMO PLANTIO EM CRESCENTE
            List<int> TALHOESINT = new List<int>();

            foreach (List<string> TALH in LINHAS_TAB)
            {
                // Field 0 must parse as an integer ("07" gives 7); otherwise Convert.ToInt32
                // throws and nothing is drawn.
                TALHOESINT.Add(Convert.ToInt32(TALH[0]));

            }

            TALHOESINT.Sort();

            List<List<String>> NOVALINHAS_TAB_SINT = new List<List<String>>();

            // For each sorted code, the first row with that code is taken. With duplicate codes
            // that first row is repeated and the other rows with the same code are dropped, so
            // codes 5, 3, 5 yield row 3, then the first 5 twice.
            foreach (int TINT in TALHOESINT)
            {
                foreach (List<string> TALH in LINHAS_TAB)
                {
                    if (TINT == Convert.ToInt32(TALH[0]))
                    {
                        NOVALINHAS_TAB_SINT.Add(TALH);
                        break;
                    }
                }

            }

            // This replaces only the local reference, so the caller's list keeps its original
            // order.
            LINHAS_TAB = NOVALINHAS_TAB_SINT;


            Document actDoc = acadApp.DocumentManager.MdiActiveDocument;
            Database acCurDb = actDoc.Database;
            Editor acEd = actDoc.Editor;

            //DEFINE ALTURA BÁSICA DO TEXTO EM MILIMETROS
            double alt = 500;

            // The number of data rows, from which the frame height is computed.
            int QTAB = LINHAS_TAB.Count;

            //DEFINE A ALTURA DAS LINHAS DO TEXTO
            double htxt = alt / 12.5;


            //ACERTA O PONTO 1 E A DIREITA -PONTO 2 PARA CRIAR AS LINHAS OU TEXTO COM ALTURA, DISTANCIA ESCOLHIDA PARA O TEXTO
            PromptPointResult InsPoint1 = acEd.GetPoint("\nPonto de inserção da tabela: ");
            if (InsPoint1.Status == PromptStatus.OK)
            {

                Point3d P31 = InsPoint1.Value;

                Point2d P1 = new Point2d(P31.X, P31.Y);
                // With alt 500, htxt is 500/12.5 = 40 and the table is alt + alt/2.5 = 700 wide.
                // The frame height is htxt*(QTAB+3), for example 40*(5+3) = 320 for five rows,
                // which leaves one band each for the title, the headers and the total.
                Point2d P2 = PolarPoints(P1, 0, alt + alt / 2.5);

                Point2d P3 = PolarPoints(P2, Math.PI / -2, (htxt * (QTAB + 3)));

                Point2d P4 = PolarPoints(P3, Math.PI, alt + alt / 2.5);

                //RETANGULO EXTERNO
                CriaLinha(P1, P2);
                CriaLinha(P2, P3);
                CriaLinha(P3, P4);
                CriaLinha(P4, P1);
                //----------------

                Point2d TEXT1 = PolarPoints(P1, Math.PI / -2, htxt);
                // Marks the boundaries of the header bands, one htxt and then two htxt below the
                // top edge.
                Point2d TEXT2 = PolarPoints(TEXT1, 0, alt + alt / 2.5);

                //LINHA INFERIOR TITULO 
                CriaLinha(TEXT1, TEXT2);
                //-------------------

                Point2d TEXT1A = PolarPoints(TEXT1, Math.PI / -2, htxt);
                Point2d TEXT2A = PolarPoints(TEXT1A, 0, alt + alt / 2.5);

                //LINHA INFERIOR TITULOS
                CriaLinha(TEXT1A, TEXT2A);
                //-------------------

                //TITULO SUPERIOR
                Point2d PBASP1 = PolarPoints(P4, Math.PI / 2, htxt);
                // This line sits one htxt above the bottom edge and separates the total band from
                // the data rows.
                Point2d PBASP2 = PolarPoints(PBASP1, 0, alt + alt / 2.5);
                CriaLinha(PBASP1, PBASP2);
                //--------------

                //LINHA INFERIOR TABELA 
                Point2d PBAIP1 = PolarPoints(TEXT1, 0, alt / 2.5);
                // The column dividers start at the TEXT1 level and run htxt*(QTAB+1) down to the
                // total line. Their offsets from the left edge are 200, 300, 500 and 600.
                Point2d PBAIP2 = PolarPoints(PBAIP1, Math.PI / -2, htxt * (QTAB + 1));
                CriaLinha(PBAIP1, PBAIP2);
                //--------------

                //LINHA VERTICAL
                Point2d PBBP1 = PolarPoints(PBAIP1, 0, alt / 5d);
                Point2d PBBP2 = PolarPoints(PBBP1, Math.PI / -2, htxt * (QTAB + 1));
                CriaLinha(PBBP1, PBBP2);
                //---------

                //LINHA VERTICAL
                Point2d PBCP1 = PolarPoints(PBBP1, 0, alt / 2.5);
                Point2d PBCP2 = PolarPoints(PBCP1, Math.PI / -2, htxt * (QTAB + 1));
                CriaLinha(PBCP1, PBCP2);
                CriaLinha(PBBP1, PBBP2);
                //---------

                Point2d PBP1 = PolarPoints(PBCP1, 0, alt / 5);
                Point2d PBP2 = PolarPoints(PolarPoints(PBCP1, Math.PI / -2, htxt * (QTAB + 1)), 0, alt / 5);

                CriaLinha(PBP1, PBP2);


                // Top is half a band below TEXT1, which centers it in the header band; the title
                // goes one band higher, between P1 and TEXT1.
                double Top = PBAIP1.Y - htxt / 2d;


                //Titulo relacao de talhoes
                CriaTexto(new Point2d(((P1.X + P2.X) / 2), Top + htxt), 0.3 * htxt, "RELAÇÃO DE TALHÕES", "CEN");

                //Titulo talhoes
                Point2d Ponto = new Point2d(((TEXT1.X + PBAIP1.X) / 2), Top);
                // All labels use a text height of 0.3*htxt = 12.
                CriaTexto(Ponto, 0.3 * htxt, "TALHÃO", "CEN");

                //Titulo Áreas
                Point2d Ponto2 = new Point2d(((PBAIP1.X + PBBP1.X) / 2), Top);

                CriaTexto(Ponto2, 0.3 * htxt, "ÁREA", "CEN");

                //Titulo variedade
                Point2d Ponto3 = new Point2d(((PBBP1.X + PBCP1.X) / 2), Top);
                CriaTexto(Ponto3, 0.3 * htxt, "VARIEDADE", "CEN");

                //Titulo plantio
                Point2d Ponto4 = new Point2d(((PBCP1.X + P2.X) / 2) + alt / 10, Top);
                // Planting and cut share the last 500–700 span, split by the divider at 600. Their
                // centers are 600+50 = 650 for planting and 600−50 = 550 for cut.
                CriaTexto(Ponto4, 0.3 * htxt, "PLANTIO", "CEN");

                //Titulo corte
                Point2d Ponto5 = new Point2d(((PBCP1.X + P2.X) / 2) - alt / 10, Top);
                CriaTexto(Ponto5, 0.3 * htxt, "CORTE", "CEN");

                double AREATOT = 0;

                // Row TAL is placed TAL+1 bands below the header labels, so the first row is
                // centered 1.5 bands below TEXT1.
                for (int TAL = 0; TAL < LINHAS_TAB.Count; TAL++)
                {
                    CriaTexto(PolarPoints(Ponto, Math.PI / -2, htxt * (TAL + 1)), 0.3 * htxt, "T" + LINHAS_TAB[TAL][0], "CEN");
                    CriaTexto(PolarPoints(Ponto2, Math.PI / -2, htxt * (TAL + 1)), 0.3 * htxt, LINHAS_TAB[TAL][4], "CEN");
                    CriaTexto(PolarPoints(Ponto3, Math.PI / -2, htxt * (TAL + 1)), 0.3 * htxt, LINHAS_TAB[TAL][2], "CEN");


                    Point2d Ponto4n = PolarPoints(Ponto4, Math.PI / -2, htxt * (TAL + 1));
                    CriaTexto(Ponto4n, 0.3 * htxt, LINHAS_TAB[TAL][3], "CEN");

                    CriaTexto(PolarPoints(Ponto5, Math.PI / -2, htxt * (TAL + 1)), 0.3 * htxt, LINHAS_TAB[TAL][6], "CEN");

                    // This position is alt/8 = 62.5 to the right of the planting center, at 712.5.
                    // That is past the frame's right edge at 700, and the text is left-aligned, so
                    // it extends outward.
                    Point2d Ponto5n = PolarPoints(Ponto4n, 0, alt / 8);

                    if (Math.Abs(Convert.ToDouble(LINHAS_TAB[TAL][5])) >= 0.02)
                    {
                        CriaTexto(Ponto5n, 0.3 * htxt, LINHAS_TAB[TAL][5], "LEF");
                    }
                    // Sums field 4 parsed in the current culture; under a comma-decimal culture,
                    // "12,5" and "7,5" give 20.00.
                    AREATOT = AREATOT + Convert.ToDouble(LINHAS_TAB[TAL][4]);

                }

                // The total is centered between the bottom edge and the line one band above it.
                CriaTexto(new Point2d(((P1.X + P2.X) / 2), ((P3.Y + PBASP1.Y) / 2)), 0.3 * htxt, "ÁREA TOTAL: " + AREATOT.ToString("0.00") + " ha", "CEN");

            }
        }



        //CRIA LINHA A PARTIR DE PONTO1 E PONTO2
        public static void CriaLinha(Point2d P1, Point2d P2)
        {
            // Each call opens and commits its own transaction, so each line is saved on its own;
            // drawing one table makes twelve such calls.
            Document doc = acadApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using
            (Transaction tr =
               db.TransactionManager.StartTransaction())
            {
                BlockTable blockTable;
                blockTable =
                  tr.GetObject(db.BlockTableId,
                                     OpenMode.ForRead)
                                              as BlockTable;

                BlockTableRecord curSpace;
                curSpace =
                  tr.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                     OpenMode.ForWrite)
                                              as BlockTableRecord;
                // Z is fixed at 0, so the lines lie in the world XY plane.
                Line l = new Line(new Point3d(P1.X, P1.Y, 0), new Point3d(P2.X, P2.Y, 0));
                // Defaults are applied before the layer and color below, so those explicit
                // settings take effect.
                l.SetDatabaseDefaults();
                // The layer must already exist in the drawing for this assignment to be accepted.
                l.Layer = "XREL_talhoes";
                l.ColorIndex = 7;
                curSpace.AppendEntity(l);
                tr.AddNewlyCreatedDBObject(l, true);
                tr.Commit();
            }
        }


        //CRIA TEXTO COM ALTURA, TEXTO E ALINHAMENTO
        public static void CriaTexto(Point2d POS, double HEI, string TXT, string ALI)
        {
            Document doc = acadApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using
            (Transaction tr =
                  db.TransactionManager.StartTransaction())
            {
                BlockTable blockTable;
                blockTable =
                  tr.GetObject(db.BlockTableId,
                                     OpenMode.ForRead)
                                             as BlockTable;

                BlockTableRecord curSpace;
                curSpace =
                  tr.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                     OpenMode.ForWrite)
                                             as BlockTableRecord;
                // Follows the same one-transaction-per-entity pattern as CriaLinha.
                DBText t = new DBText();
                t.SetDatabaseDefaults();
                t.Layer = "XREL_talhoes";
                t.ColorIndex = 3;
                t.Position = new Point3d(POS.X, POS.Y, 0);
                t.Height = HEI;
                t.TextString = TXT;
                // Any value other than "CEN", such as "LEF", gives left alignment.
                if (ALI == "CEN")
                {
                    t.HorizontalMode = TextHorizontalMode.TextCenter;
                }
                else
                {
                    t.HorizontalMode = TextHorizontalMode.TextLeft;
                }

                // Vertical middle makes the given point the text's vertical center, which lets the
                // table code center labels inside each band.
                t.VerticalMode = TextVerticalMode.TextVerticalMid;

                // For any alignment other than left-baseline, AutoCAD places the text by
                // AlignmentPoint, so it is set to the same point as Position.
                t.AlignmentPoint = new Point3d(POS.X, POS.Y, 0);
                curSpace.AppendEntity(t);
                tr.AddNewlyCreatedDBObject(t, true);
                tr.Commit();
            }
        }



        //CRIA TEXTO COM ALTURA, TEXTO E ALINHAMENTO
        [CommandMethod("CreateText")]
        public static void CriaT()
        {
            // Test command that adds a fixed text at (2,2) with height 0.5 to model space, using
            // database defaults only, with no layer or color set.
            Database db = acadApp.DocumentManager.MdiActiveDocument.Database;
            using
            (Transaction tr =
                  db.TransactionManager.StartTransaction())
            {
                BlockTable blockTable;
                blockTable =
                  tr.GetObject(db.BlockTableId,
                                     OpenMode.ForRead)
                                              as BlockTable;
                BlockTableRecord curSpace;
                curSpace =
                  tr.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                     OpenMode.ForWrite)
                                              as BlockTableRecord;
                DBText t = new DBText();
                t.SetDatabaseDefaults();
                t.Position = new Point3d(2, 2, 0);
                t.Height = 0.5;
                t.TextString = "Hello, World.";
                curSpace.AppendEntity(t);
                tr.AddNewlyCreatedDBObject(t, true);
                tr.Commit();
            }
        }

        /// <summary>
        /// Test command that feeds two rows of nine fields to the dynamic table. The ninth field is
        /// dropped, and field 1 gives a total of 2+2 = 4.00 ha.
        /// </summary>
        [CommandMethod("vteste")]
        public void vteste()
        {

            Document actDoc = acadApp.DocumentManager.MdiActiveDocument;
            Database acCurDb = actDoc.Database;
            Editor acEd = actDoc.Editor;

            Tabela_Dinamica_Weltetra(new List<List<String>>
        {
            new List<String> { "01", "02", "03", "04", "05", "06", "07", "08", "09" },
            new List<String> {  "01", "02", "03", "04", "05", "06", "07", "08","09" }
        });

        }



        /// <summary>
        /// Fields past the eighth are left out. Field 1 must parse as the area in the
        /// current culture. Row layout: title, headers, one row per entry, then the total.
        /// </summary>
        public static void Tabela_Dinamica_Weltetra(List<List<String>> DADOS)
        {
            // If the point prompt is cancelled, the drawing is left unchanged and no Table is
            // created.
            Document acDoc = acadApp.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;

            PromptPointResult pPtRes;
            PromptPointOptions pPtOpts = new PromptPointOptions("");

            pPtOpts.Message = "\nPonto de inserção da tabela: ";
            pPtRes = acDoc.Editor.GetPoint(pPtOpts);

            // If a point was entered
            if (pPtRes.Status == PromptStatus.OK)
            {

                Table DTABELA = new Table();
                DTABELA.TableStyle = acCurDb.Tablestyle;

                // The rows are 0 for the title, 1 for the headers, 2 to Count+1 for the data and
                // Count+2 for the total, so two entries give 5 rows by 8 columns.
                DTABELA.SetSize(DADOS.Count + 3, 8);
                DTABELA.SetRowHeight(40);
                // The column widths add up to 2380 drawing units.
                DTABELA.Columns[0].Width = 260;
                DTABELA.Columns[1].Width = 220;
                DTABELA.Columns[2].Width = 450;
                DTABELA.Columns[3].Width = 250;
                DTABELA.Columns[4].Width = 250;
                DTABELA.Columns[5].Width = 250;
                DTABELA.Columns[6].Width = 250;
                DTABELA.Columns[7].Width = 450;

                // The insertion point comes straight from the prompt result.
                DTABELA.Position = pPtRes.Value;

                DTABELA.Cells[0, 0].TextHeight = 40;
                DTABELA.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                DTABELA.Cells[0, 0].TextString = "RELAÇÃO DE TALHÕES";

                // This call follows the earlier SetRowHeight(40), so its value is the row height
                // that remains.
                DTABELA.SetRowHeight(90);
                DTABELA.Rows[1].TextHeight = 40;

                DTABELA.Cells[1, 0].TextString = "TALHÃO";
                DTABELA.Cells[1, 1].TextString = "ÁREA";
                DTABELA.Cells[1, 2].TextString = "VARIEDADE";
                DTABELA.Cells[1, 3].TextString = "PL.";
                DTABELA.Cells[1, 4].TextString = "CORTE";
                DTABELA.Cells[1, 5].TextString = "DIST.";
                DTABELA.Cells[1, 6].TextString = "SOLO";
                DTABELA.Cells[1, 7].TextString = "DIVERGÊNCIA";

                // AREA accumulates field 1 of every row; a value that fails to parse throws before
                // the table is added.
                double AREA = 0;
                for (int a = 0; a < DADOS.Count; a++)
                {
                    // Fields past the last column are not written.
                    for (int b = 0; b < DADOS[a].Count && b < DTABELA.Columns.Count; b++)
                    {
                        DTABELA.Cells[a + 2, b].TextHeight = 40;
                        DTABELA.Cells[a + 2, b].Alignment = CellAlignment.MiddleCenter;
                        DTABELA.Cells[a + 2, b].TextString = DADOS[a][b];
                    }
                    AREA = AREA + Convert.ToDouble(DADOS[a][1]);
                }

                //Merge para não usar o Traço
                CellRange range = CellRange.Create(DTABELA, DADOS.Count + 2, 0, (DADOS.Count + 2), 7);
                // The total row is merged across all eight columns so its single text spans the
                // full table width.
                DTABELA.MergeCells(range);
                DTABELA.Cells[DADOS.Count + 2, 0].TextHeight = 40;
                DTABELA.Cells[DADOS.Count + 2, 0].Alignment = CellAlignment.MiddleCenter;
                // The area is formatted with two decimals using the current culture's separator,
                // so 4 becomes "4.00" or "4,00".
                DTABELA.Cells[DADOS.Count + 2, 0].TextString = "TOTAL GERAL: " + AREA.ToString("0.00")+" ha";

                // The layout is computed before the table is appended to model space.
                DTABELA.GenerateLayout();

                // The using block disposes the transaction, and the table becomes part of the
                // drawing only once Commit runs.
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    acBlkTblRec.AppendEntity(DTABELA);
                    acTrans.AddNewlyCreatedDBObject(DTABELA, true);

                    acTrans.Commit();
                }
            }
        }






    }
}
