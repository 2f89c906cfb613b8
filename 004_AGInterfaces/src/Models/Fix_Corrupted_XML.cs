/*
 * Checks whether an XML file parses and, on a parse error, patches the reported line in place and
 * re-checks the file. The file's lines are read up front, then an XmlTextReader scans the whole
 * file. An XmlException drives the repair, and the finally block writes the lines back and may
 * call the method again. Two static fields carry state across calls: the error count limits
 * retries, and the error flag decides the return value.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace AGInterfaces.Models
{
    internal static class Fix_Corrupted_XML
    {
        /// <summary>
        /// Only ever increases in the shown code, so the recursive retry in finally runs only while
        /// the total number of failures across all calls is at most 1.
        /// </summary>
        internal static int errorCounter = 0;
        /// <summary>
        /// The recursive call overwrites this flag, so the outer call returns the result of the
        /// last parse.
        /// </summary>
        internal static bool hasError = false;
        internal static bool IsXmlOk(string file)
        {
            //Load the XML text into a string array, so the bad line can be updated by line number

            #region PEEGA DADOS
            string directoryPath = Path.GetDirectoryName(file);
            string xmlPath = file;
            string backupPath = Path.Combine(directoryPath, "TASKDATA - Copy.xml");
            // The lines are loaded before parsing so the failing line can be patched by index and
            // then written back with the same encoding.
            string[] fileLines = System.IO.File.ReadAllLines(xmlPath, Encoding.Default);
            #endregion

            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(file);
                xmlReader.XmlResolver = null;
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                while (xmlReader.Read())
                {
                    if (!xmlReader.CanResolveEntity)
                    {
                        return false;
                    }
                }
                hasError = false;
            }
            catch (XmlException err)
            {
                hasError = true;
                errorCounter++;
                //EDITA A LINHA ONDE O ERRO FOI ENCONTRADO
                int lineNumber = err.LineNumber - 1;
                int linePos = err.LinePosition - 1;
                if (lineNumber < 0 || lineNumber >= fileLines.Length)
                {
                    return false;
                }
                string badLine = fileLines[lineNumber];
                string newLine = "";
                // If the message mentions '@', every '@' on that line becomes 'A' instead of one
                // character being cut.
                if (!err.Message.Contains("'@'"))
                {
                    // This cuts out the character at the reported position. For example,
                    // with LinePosition 5, linePos is 4 and index 4 is removed.
                    newLine = (linePos >= 0 && linePos < badLine.Length) ? badLine.Remove(linePos, 1) : badLine;
                }
                else
                {
                    newLine = badLine.Replace("@", "A");
                }
                fileLines[lineNumber] = newLine;


                if (!File.Exists(backupPath))
                {
                    File.Copy(xmlPath, backupPath, true);
                }
            }
            catch (Exception)
            {
                hasError = true;
                errorCounter++;
                return false;
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
                // This also runs after the early returns, so a general failure rewrites the file's
                // lines without a patch.
                if (hasError == true)
                {
                    File.WriteAllLines(xmlPath, fileLines, Encoding.Default);

                    if (File.Exists(backupPath))
                    {
                        File.Delete(backupPath);
                    }
                    if (errorCounter <= 1)
                    {
                        // The return value is ignored. The outcome is read from hasError
                        // afterwards.
                        IsXmlOk(xmlPath);
                    }

                }
            }
            xmlReader = null;
            fileLines = null;


            if (hasError == false)
                return true;
            else
                return false;
        }
    }
}
