/*
 * Lets the user move the first-line mark of a block's line sequence from one tagged polyline to
 * another, then renumbers the block's sections and rebuilds the summary tables. ModificarEitos
 * runs a prompt loop in which each pass selects a polyline carrying AGKFRONTS extended data. When
 * that line's order field is 1, it asks for a second line of the same block, swaps the two lines'
 * colors, widths and order values, and rewrites the section number on each line of the block in
 * the order OrdenaLinhasBloco gives. It then calls ColetaDadosBlocos, sums area, tonnage and time
 * per section and per block from LINFOBLOCOS, and passes the rows to Tabela_Eitos_Geral at the
 * point returned by ExcluiTabelas, which first erases the old AGKTABEITOS tables. The two
 * numeric-control handlers store their values through AGE.AGENGINE.AGE_SETKEY, and Dispose
 * releases the form's designer components.
 */
namespace MELROVAN
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

    public partial class EITOS : Form
    {
        /// <summary>
        /// Repeats until the first prompt ends with Enter or a cancel. Each pass uses its own
        /// transaction, so a pass that fails rolls back only its own changes.
        /// </summary>
        public static void ModificarEitos()
        {
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Editor editor = mdiActiveDocument.Editor;
            Database database = mdiActiveDocument.Database;
            bool flag = true;
            // The document lock is held across the whole prompt loop, so every pass writes its
            // changes under it.
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // Focus moves to the drawing view so that the selection prompts below take their
                // input there.
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                while (flag)
                {
                    editor.WriteMessage("\nSelecione a linha de eito original ou [Enter] para sair: ");
                    PromptSelectionOptions options = new PromptSelectionOptions()
                    {
                        SingleOnly = true
                    };
                    TypedValue[] filter = new TypedValue[2];
                    filter.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    // Group code 1001 (0x3e9) names the extended-data application, so only
                    // lightweight polylines that hold AGKFRONTS data can be picked.
                    filter.SetValue(new TypedValue(0x3e9, "AGKFRONTS"), 1);
                    SelectionFilter selectionFilter = new SelectionFilter(filter);
                    PromptSelectionResult selection = editor.GetSelection(options, selectionFilter);
                    if (selection.Status == PromptStatus.OK)
                    {
                        // Each parsed value starts at -1. A line whose string stops early keeps -1
                        // in every field after the break: a string with only five fields throws on
                        // fields[5], the catch swallows it, and the distance, time and speed
                        // fields stay at -1.0.
                        string written = "";
                        string secondData = "";
                        ObjectId id = ObjectId.Null;
                        ObjectId secondId = ObjectId.Null;
                        int blockID = -1;
                        int blockLines = -1;
                        int lineID = -1;
                        int lineNumber = -1;
                        int lineInitialSection = -1;
                        double blockSpeed = -1.0;
                        double lineExecTime = -1.0;
                        double lineDistance = -1.0;
                        // The same eight fields, read from the second line the user picks.
                        int blockID2 = -1;
                        int blockLines2 = -1;
                        int lineID2 = -1;
                        int lineNumber2 = -1;
                        int lineInitialSection2 = -1;
                        double blockSpeed2 = -1.0;
                        double lineExecTime2 = -1.0;
                        double lineDistance2 = -1.0;
                        // Scratch values for the renumbering pass, filled from one block line at a
                        // time.
                        int lineBlock = -1;
                        int secno = -1;
                        int lineIdent = -1;
                        int lineOrder = -1;
                        int lineSection = -1;
                        double tmano = -1.0;
                        double tch = -1.0;
                        double lineSpeed = -1.0;
                        // Holds every read and write of one pass, including the renumbering and
                        // the table rebuild.
                        Transaction transaction = mdiActiveDocument.TransactionManager.StartTransaction();
                        using (transaction)
                        {
                            int count;
                            Polyline line;
                            try
                            {
                                // Extended data can be attached only under an application name
                                // that is registered in the RegApp table. Missing names are
                                // therefore added here, before any XData is written. UpgradeOpen
                                // is needed because the table was opened for read.
                                RegAppTable objectId = (RegAppTable)transaction.GetObject(database.RegAppTableId, OpenMode.ForRead, false);
                                if (!objectId.Has("AGKEXPORT"))
                                {
                                    objectId.UpgradeOpen();
                                    RegAppTableRecord newlyCreated = new RegAppTableRecord
                                    {
                                        Name = "AGKEXPORT"
                                    };
                                    objectId.Add(newlyCreated);
                                    transaction.AddNewlyCreatedDBObject(newlyCreated, true);
                                }
                                if (!objectId.Has("AGKDATA"))
                                {
                                    objectId.UpgradeOpen();
                                    RegAppTableRecord dataRecord = new RegAppTableRecord
                                    {
                                        Name = "AGKDATA"
                                    };
                                    objectId.Add(dataRecord);
                                    transaction.AddNewlyCreatedDBObject(dataRecord, true);
                                }
                                if (!objectId.Has("AGKFRONTS"))
                                {
                                    objectId.UpgradeOpen();
                                    RegAppTableRecord frontsRecord = new RegAppTableRecord
                                    {
                                        Name = "AGKFRONTS"
                                    };
                                    objectId.Add(frontsRecord);
                                    transaction.AddNewlyCreatedDBObject(frontsRecord, true);
                                }
                                // SingleOnly limits the pick to one object, so the first id is the
                                // selected line.
                                id = selection.Value.GetObjectIds()[0];
                                line = transaction.GetObject(id, OpenMode.ForWrite) as Polyline;
                                if (!ReferenceEquals(line, null))
                                {
                                    ResultBuffer xdata = line.GetXDataForApplication("AGKFRONTS");
                                    if (xdata != null)
                                    {
                                        foreach (TypedValue lineValue in xdata.AsArray())
                                        {
                                            // Only the group-1000 string entries are parsed. If
                                            // several are present, the last one read sets the
                                            // values.
                                            if (lineValue.TypeCode == 0x3e8)
                                            {
                                                try
                                                {
                                                    // The fields are separated by ';'. Index 0 is the
                                                    // block number, index 3 is the line's order within
                                                    // its block (1 marks the first line), and index 1 is
                                                    // overwritten with a section number during
                                                    // renumbering. The other fields are carried through
                                                    // unchanged.
                                                    string[] fields = lineValue.Value.ToString().ToUpper().Split(new char[] { ';' });
                                                    // A block number outside the Int16 range throws on
                                                    // this first field, so every value stays at -1.
                                                    blockID = Convert.ToInt16(fields[0]);
                                                    blockLines = Convert.ToInt32(fields[1]);
                                                    lineID = Convert.ToInt32(fields[2]);
                                                    lineNumber = Convert.ToInt32(fields[3]);
                                                    lineInitialSection = Convert.ToInt32(fields[4]);
                                                    lineDistance = Convert.ToDouble(fields[5]);
                                                    lineExecTime = Convert.ToDouble(fields[6]);
                                                    blockSpeed = Convert.ToDouble(fields[7]);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    // Only a line whose order field is 1 can be moved. Any other
                                    // line leads to a commit with no change, and the loop prompts
                                    // again.
                                    if (lineNumber == 1)
                                    {
                                        editor.WriteMessage("\nSelecione a nova linha de eito: ");
                                        options = new PromptSelectionOptions();
                                        options.SingleOnly = true;
                                        TypedValue[] secondFilter = new TypedValue[2];
                                        secondFilter.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                                        secondFilter.SetValue(new TypedValue(0x3e9, "AGKFRONTS"), 1);
                                        selectionFilter = new SelectionFilter(secondFilter);
                                        // If this second prompt is cancelled, the pass still
                                        // commits and the outer prompt repeats instead of the
                                        // command ending.
                                        selection = editor.GetSelection(options, selectionFilter);
                                        if (selection.Status == PromptStatus.OK)
                                        {
                                            secondId = selection.Value.GetObjectIds()[0];
                                            Polyline newLine = transaction.GetObject(secondId, OpenMode.ForWrite) as Polyline;
                                            if (!ReferenceEquals(newLine, null))
                                            {
                                                xdata = newLine.GetXDataForApplication("AGKFRONTS");
                                                if (xdata != null)
                                                {
                                                    foreach (TypedValue newLineValue in xdata.AsArray())
                                                    {
                                                        if (newLineValue.TypeCode == 0x3e8)
                                                        {
                                                            try
                                                            {
                                                                string[] newFields = newLineValue.Value.ToString().ToUpper().Split(new char[] { ';' });
                                                                blockID2 = Convert.ToInt16(newFields[0]);
                                                                blockLines2 = Convert.ToInt32(newFields[1]);
                                                                lineID2 = Convert.ToInt32(newFields[2]);
                                                                lineNumber2 = Convert.ToInt32(newFields[3]);
                                                                lineInitialSection2 = Convert.ToInt32(newFields[4]);
                                                                lineDistance2 = Convert.ToDouble(newFields[5]);
                                                                lineExecTime2 = Convert.ToDouble(newFields[6]);
                                                                blockSpeed2 = Convert.ToDouble(newFields[7]);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                // The swap needs both lines in the same block and a
                                                // target that is not already first. Picking the
                                                // first line itself gives lineNumber2 = 1, so that
                                                // pick is ignored.
                                                if ((blockID == blockID2) && (lineNumber2 != 1))
                                                {
                                                    // The colors are exchanged and width 2.0 moves to
                                                    // the new first line, so the line drawn wide is
                                                    // always the one with order 1. The old first line
                                                    // gets order -1 and the new one gets 1.
                                                    Autodesk.AutoCAD.Colors.Color color = line.Color;
                                                    Autodesk.AutoCAD.Colors.Color newColor = newLine.Color;
                                                    line.Color = newColor;
                                                    line.ConstantWidth = 0.0;
                                                    newLine.Color = color;
                                                    newLine.ConstantWidth = 2.0;
                                                    lineNumber = -1;
                                                    lineNumber2 = 1;
                                                    // Both strings write back every field as read.
                                                    // Integers use the format "0" and decimals use two
                                                    // places in the current culture, so 3.456 becomes
                                                    // 3.46.
                                                    written = blockID.ToString("0") + ";" + blockLines.ToString("0") + ";" + lineID.ToString("0") + ";" + lineNumber.ToString("0") + ";" + lineInitialSection.ToString("0") + ";" + lineDistance.ToString("0.00") + ";" + lineExecTime.ToString("0.00") + ";" + blockSpeed.ToString("0.00");
                                                    secondData = blockID2.ToString("0") + ";" + blockLines2.ToString("0") + ";" + lineID2.ToString("0") + ";" + lineNumber2.ToString("0") + ";" + lineInitialSection2.ToString("0") + ";" + lineDistance2.ToString("0.00") + ";" + lineExecTime2.ToString("0.00") + ";" + blockSpeed2.ToString("0.00");
                                                    // Assigning XData that holds only the AGKFRONTS
                                                    // group replaces that application's data on the
                                                    // entity. Each buffer is disposed right after it is
                                                    // assigned.
                                                    ResultBuffer buffer = new ResultBuffer(new TypedValue[] { new TypedValue(0x3e9, "AGKFRONTS"), new TypedValue(0x3e8, written) });
                                                    line.XData = buffer;
                                                    buffer.Dispose();
                                                    buffer = new ResultBuffer(new TypedValue[] { new TypedValue(0x3e9, "AGKFRONTS"), new TypedValue(0x3e8, secondData) });
                                                    newLine.XData = buffer;
                                                    buffer.Dispose();
                                                    // LINFOBLOCOS is indexed with blockID - 1, so block
                                                    // numbers are treated as 1-based positions in that
                                                    // list. Item2 of OrdenaLinhasBloco gives the block's
                                                    // line ids in the order this walk follows.
                                                    List<ObjectId> query = OrdenaLinhasBloco(transaction, LINFOBLOCOS[blockID - 1].IDSLINHAS, LINFOBLOCOS[blockID - 1].IDSTART).Item2;
                                                    // Section numbers restart for each block and advance
                                                    // at each line whose order field is 1, and that line
                                                    // takes the new number. Orders 1, 2, 3, 1, 2 give
                                                    // sections 1, 1, 1, 2, 2, and any lines before the
                                                    // first order-1 line get section 0.
                                                    int sectionCounter = 0;
                                                    for (count = 0; count < query.Count; count++)
                                                    {
                                                        Polyline blockLine = transaction.GetObject(query[count], OpenMode.ForWrite) as Polyline;
                                                        if (!ReferenceEquals(blockLine, null))
                                                        {
                                                            xdata = blockLine.GetXDataForApplication("AGKFRONTS");
                                                            if (xdata != null)
                                                            {
                                                                foreach (TypedValue blockLineValue in xdata.AsArray())
                                                                {
                                                                    if (blockLineValue.TypeCode == 0x3e8)
                                                                    {
                                                                        try
                                                                        {
                                                                            string[] blockFields = blockLineValue.Value.ToString().ToUpper().Split(new char[] { ';' });
                                                                            lineBlock = Convert.ToInt16(blockFields[0]);
                                                                            // secno takes the current counter first and is
                                                                            // raised only when this line starts a new section.
                                                                            secno = sectionCounter;
                                                                            lineIdent = Convert.ToInt32(blockFields[2]);
                                                                            lineOrder = Convert.ToInt32(blockFields[3]);
                                                                            lineSection = Convert.ToInt32(blockFields[4]);
                                                                            tmano = Convert.ToDouble(blockFields[5]);
                                                                            tch = Convert.ToDouble(blockFields[6]);
                                                                            lineSpeed = Convert.ToDouble(blockFields[7]);
                                                                            if (lineOrder == 1)
                                                                            {
                                                                                sectionCounter++;
                                                                                secno = sectionCounter;
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                                // Only index 1 changes. The other fields are written
                                                                // back from the values just parsed, reformatted in
                                                                // the same way as above.
                                                                written = lineBlock.ToString("0") + ";" + secno.ToString("0") + ";" + lineIdent.ToString("0") + ";" + lineOrder.ToString("0") + ";" + lineSection.ToString("0") + ";" + tmano.ToString("0.00") + ";" + tch.ToString("0.00") + ";" + lineSpeed.ToString("0.00");
                                                                buffer = new ResultBuffer(new TypedValue[] { new TypedValue(0x3e9, "AGKFRONTS"), new TypedValue(0x3e8, written) });
                                                                blockLine.XData = buffer;
                                                                buffer.Dispose();
                                                            }
                                                        }
                                                    }
                                                    // ColetaDadosBlocos runs after the new section
                                                    // numbers are written and before LINFOBLOCOS is read
                                                    // for the totals.
                                                    ColetaDadosBlocos();
                                                    double totalArea = 0.0;
                                                    double totalLength = 0.0;
                                                    double totalTonnage = 0.0;
                                                    // The block count shown in the summary is simply the
                                                    // number of entries in LINFOBLOCOS.
                                                    double blockCount = LINFOBLOCOS.Count;
                                                    double totalTime = 0.0;
                                                    List<List<List<string>>> blockTables = new List<List<List<string>>>();
                                                    List<List<List<double>>> source = new List<List<List<double>>>();
                                                    foreach (INFOBLOCO iblocoB1 in LINFOBLOCOS)
                                                    {
                                                        List<List<string>> collection = new List<List<string>>();
                                                        double lineTime = 0.0;
                                                        double lineLength = 0.0;
                                                        List<List<double>> item = new List<List<double>>();
                                                        List<double> zeros = new List<double> { 0.0, 0.0, 0.0 };
                                                        List<int> sectionIds = new List<int>();
                                                        // Per-block sums in fixed slots: 0 is area, 1 is
                                                        // length, 2 is tonnage and 3 is time.
                                                        var blockTotals = new List<double> { 0.0, 0.0, 0.0, 0.0 };
                                                        for (count = 0; count < iblocoB1.IDSLINHAS.Count; count++)
                                                        {
                                                            Polyline sectionLine = transaction.GetObject(iblocoB1.IDSLINHAS[count], OpenMode.ForWrite) as Polyline;
                                                            if (!ReferenceEquals(sectionLine, null))
                                                            {
                                                                int sectionId = 0;
                                                                xdata = sectionLine.GetXDataForApplication("AGKFRONTS");
                                                                if (xdata != null)
                                                                {
                                                                    foreach (TypedValue sectionValue in xdata.AsArray())
                                                                    {
                                                                        if (sectionValue.TypeCode == 0x3e8)
                                                                        {
                                                                            try
                                                                            {
                                                                                // Only index 1, the section number, is needed here.
                                                                                // If it cannot be parsed, the line counts toward
                                                                                // section 0.
                                                                                sectionId = Convert.ToInt16(sectionValue.Value.ToString().ToUpper().Split(new char[] { ';' })[1]);
                                                                            }
                                                                            catch
                                                                            {
                                                                            }
                                                                        }
                                                                    }
                                                                    // Time is length / 1000 / VELMAQ plus TMANO / 60. A
                                                                    // line of length 2000 with VELMAQ 4 and TMANO 6
                                                                    // gives 0.5 + 0.1 = 0.6.
                                                                    lineTime = (sectionLine.Length / 1000.0 / iblocoB1.VELMAQ) + (iblocoB1.TMANO / 60.0);
                                                                    lineLength = sectionLine.Length;
                                                                    // Area is length × 1.5 / 10000, so the same
                                                                    // 2000-long line adds 0.3, and tonnage is that area
                                                                    // times TCH: 0.3 × 2 = 0.6 for a TCH of 2.
                                                                    blockTotals[0] += (lineLength * 1.5) / 10000.0;
                                                                    blockTotals[1] += lineLength;
                                                                    blockTotals[2] += ((lineLength * 1.5) / 10000.0) * iblocoB1.TCH;
                                                                    blockTotals[3] += lineTime;
                                                                    // Grand totals over all blocks build up alongside
                                                                    // the block's own sums.
                                                                    totalArea += (lineLength * 1.5) / 10000.0;
                                                                    totalLength += lineLength;
                                                                    totalTonnage += iblocoB1.TCH * ((lineLength * 1.5) / 10000.0);
                                                                    totalTime += lineTime;
                                                                    // item holds one [sectionId, time, length] row per
                                                                    // distinct section, in order of first appearance.
                                                                    // sectionIds mirrors item's first column, so IndexOf
                                                                    // finds the row to add to.
                                                                    if (!sectionIds.Contains(sectionId))
                                                                    {
                                                                        sectionIds.Add(sectionId);
                                                                        item.Add(new List<double> { sectionId, lineTime, lineLength });
                                                                    }
                                                                    else
                                                                    {
                                                                        item[sectionIds.IndexOf(sectionId)][1] += lineTime;
                                                                        item[sectionIds.IndexOf(sectionId)][2] += lineLength;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if (item.Count > 0)
                                                        {
                                                            source.Add(item);
                                                        }
                                                        // item is replaced by a copy sorted by section id
                                                        // before the rows are built. Area and tonnage are
                                                        // recomputed from each section's summed length with
                                                        // the same formula, and time is formatted by DEC2HR.
                                                        foreach (List<double> section in item = (from list in item orderby list[0] select list).ToList<List<double>>())
                                                        {
                                                            // Row cells in order: block NRO, section, area, TCH,
                                                            // tonnage, time, VELMAQ.
                                                            collection.Add(new List<string> { iblocoB1.NRO.ToString("0"), section[0].ToString("0"), ((section[2] * 1.5) / 10000.0).ToString("0.00"), iblocoB1.TCH.ToString("0"), (((section[2] * 1.5) / 10000.0) * iblocoB1.TCH).ToString("0.00"), DEC2HR(section[1]), iblocoB1.VELMAQ.ToString("0.00") });
                                                        }
                                                        // Each block's list ends with a TOTAL row, so it has
                                                        // at least one row even when the block has no lines.
                                                        // The sort on list[0][0] below depends on that row.
                                                        collection.Add(new List<string> { iblocoB1.NRO.ToString("0"), "TOTAL", blockTotals[0].ToString("0.00"), "", blockTotals[2].ToString("0.00"), DEC2HR(blockTotals[3]), "" });
                                                        blockTables.Add(collection);
                                                    }
                                                    // Summary cells in order: total area, total tonnage,
                                                    // block count and total time.
                                                    List<string> tableData = new List<string>();
                                                    tableData.Add(totalArea.ToString("0.00"));
                                                    tableData.Add(totalTonnage.ToString("0.00"));
                                                    tableData.Add(blockCount.ToString("0"));
                                                    tableData.Add(DEC2HR(totalTime));
                                                    // The old tables are erased before the new ones are
                                                    // drawn. The returned point is where the previous
                                                    // GERAL table stood, or the origin if there was
                                                    // none. ExcluiTabelas starts its own transaction
                                                    // while this one is open, so its erasures are nested
                                                    // inside this pass and become final only when this
                                                    // pass commits.
                                                    Point3d insertPoint = ExcluiTabelas();
                                                    // Blocks are ordered by the text of their first
                                                    // cell, which is the block number string.
                                                    blockTables = (from list in blockTables orderby list[0][0] select list).ToList<List<List<string>>>();
                                                    Tabela_Eitos_Geral(tableData, blockTables, insertPoint);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Commit runs on every pass that reaches here, including passes
                                // that changed nothing. continue then returns to the prompt.
                                transaction.Commit();
                                continue;
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception exception)
                            {
                                MessageBox.Show(exception.Message.ToString());
                                transaction.Abort();
                                continue;
                            }
                        }
                    }
                    // Reached only when the first selection is not OK, for example after Enter or
                    // Esc, which ends the loop.
                    flag = false;
                }
            }

            // Puts the cursor back to the default once the loop ends.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Erases every table tagged with AGKTABEITOS extended data and returns the position of the
        /// one whose first field is GERAL, so that the caller can draw the replacement in the same
        /// place.
        /// </summary>
        public static Point3d ExcluiTabelas()
        {
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Editor editor = mdiActiveDocument.Editor;
            Database database = mdiActiveDocument.Database;
            // Stays at the origin when no tagged table exists or none is marked GERAL. If several
            // are marked GERAL, the last one read sets the point.
            Point3d insertionPoint = Point3d.Origin;
            new PromptSelectionOptions().SingleOnly = true;
            TypedValue[] filter = new TypedValue[2];
            filter.SetValue(new TypedValue((int)DxfCode.Start, "ACAD_TABLE"), 0);
            filter.SetValue(new TypedValue(0x3e9, "AGKTABEITOS"), 1);
            SelectionFilter selectionFilter = new SelectionFilter(filter);
            // SelectAll searches the whole drawing with the filter and does not prompt the user.
            PromptSelectionResult selection = editor.SelectAll(selectionFilter);
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet set = selection.Value;
                Transaction transaction = database.TransactionManager.StartTransaction();
                using (transaction)
                {
                    try
                    {
                        // The name is registered so that later tables can carry AGKTABEITOS data.
                        // UpgradeOpen switches the table to write only when a record has to be
                        // added.
                        RegAppTable objectId = (RegAppTable)transaction.GetObject(database.RegAppTableId, OpenMode.ForRead, false);
                        if (!objectId.Has("AGKTABEITOS"))
                        {
                            objectId.UpgradeOpen();
                            RegAppTableRecord newlyCreated = new RegAppTableRecord
                            {
                                Name = "AGKTABEITOS"
                            };
                            objectId.Add(newlyCreated);
                            transaction.AddNewlyCreatedDBObject(newlyCreated, true);
                        }
                        for (int i = 0; i < set.Count; i++)
                        {
                            Table table = transaction.GetObject(set.GetObjectIds()[i], OpenMode.ForWrite) as Table;
                            if (!ReferenceEquals(table, null))
                            {
                                ResultBuffer xdata = table.GetXDataForApplication("AGKTABEITOS");
                                if (xdata != null)
                                {
                                    foreach (TypedValue tableValue in xdata.AsArray())
                                    {
                                        if (tableValue.TypeCode == 0x3e8)
                                        {
                                            try
                                            {
                                                // Index 0 of the ';'-separated string gives the
                                                // table's kind. Because of the ToUpper call, "geral"
                                                // also matches.
                                                if (tableValue.Value.ToString().ToUpper().Split(new char[] { ';' })[0] == "GERAL")
                                                {
                                                    insertionPoint = table.Position;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                // Every selected table is erased, whether or not it is the GERAL
                                // one, after its position has been read.
                                table.Erase();
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception exception)
                    {
                        MessageBox.Show(exception.Message.ToString());
                        transaction.Abort();
                    }
                }
            }
            // The point is read from the table before the table is erased, so it remains valid
            // after the commit.
            return insertionPoint;
        }

        /// <summary>
        /// Stores the control's value under key NAE_01 as invariant text with two decimals, so the
        /// stored form does not depend on the machine's culture.
        /// </summary>
        private void nrMaxDist_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                AGE.AGENGINE.AGE_SETKEY("NAE_01", nrMaxDist.Value.ToString("0.00", AGE.AGENGINE.INVARIANT));
            }
            catch
            {
                // If storing throws, the control is reset to 10. When that differs from the
                // current value, ValueChanged fires again and stores 10.
                nrMaxDist.Value = Convert.ToDecimal(10);
            }
        }

        /// <summary>
        /// Same as the handler above, but uses key NAE_02 and falls back to 150.
        /// </summary>
        private void nrMinAng_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                AGE.AGENGINE.AGE_SETKEY("NAE_02", nrMinAng.Value.ToString("0.00", AGE.AGENGINE.INVARIANT));
            }
            catch
            {
                nrMinAng.Value = Convert.ToDecimal(150);
            }
        }

        /// <summary>
        /// Standard Windows Forms disposal: the designer components are released only on an
        /// explicit dispose, then the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
