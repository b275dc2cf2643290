// The host's part, as SolidWorks, a PDM task or a macro would do it: opens a document in the SolidWorks stand-in
// (or reads a CSV table), creates icRenriMex and calls it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DraveTra.RenriMex.Interface;
using DraveTra.RenriMex.Kernel;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace DraveTra.RenriMex.Example
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            bool ui = args.Contains("--ui");
            string[] a = args.Where(x => x != "--ui").ToArray();
            switch (a.FirstOrDefault())
            {
                case "export" when a.Length >= 2:
                    return Export(a[1], a.Length > 2 ? a[2] : "", a.Length > 3 ? a[3] : "", ui);
                case "export-table" when a.Length >= 2:
                    return ExportTable(a[1], a.Length > 2 ? a[2] : "", ui);
                case "settings":
                    new icRenriMex().RenriMex.ShowSettings();
                    return 0;
                default:
                    Console.WriteLine("usage: RenriMex.Example.exe export <document description> [bomNames] [ini] [--ui]");
                    Console.WriteLine("       RenriMex.Example.exe export-table <csv> [ini] [--ui]");
                    Console.WriteLine("       RenriMex.Example.exe settings");
                    return 2;
            }
        }

        /// <summary>Opens the document in SolidWorks and calls IPWBom.ShowBOMTable.</summary>
        private static int Export(string document, string bomNames, string ini, bool ui)
        {
            SldWorks swApp = new SldWorks();
            int errors = 0, warnings = 0;
            swApp.OpenDoc6(Path.GetFullPath(document), (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref errors, ref warnings);
            if (errors != 0)
                Console.WriteLine("OpenDoc6 error " + errors);

            icRenriMex renriMex = new icRenriMex(swApp);
            if (ui)
                renriMex.RenriMex.Mode = BomExporter.VisibilityMode.USERINTERFACE;
            DateTime start = DateTime.Now;
            string status;
            bool ok = ((IPWBom)renriMex).ShowBOMTable(ini == "" ? "" : Path.GetFullPath(ini), out status, bomNames, false);
            Console.WriteLine("Result: " + ok);
            Console.WriteLine("Status: " + status);
            PrintWrittenFiles(Path.GetDirectoryName(Path.GetFullPath(document)), start);
            return ok ? 0 : 1;
        }

        /// <summary>Loads a CSV file (first line: column titles) into a table and calls ExportFromAPI.</summary>
        private static int ExportTable(string csv, string ini, bool ui)
        {
            icRenriMex renriMex = new icRenriMex();
            if (ui)
                renriMex.RenriMex.Mode = BomExporter.VisibilityMode.USERINTERFACE;
            string error;
            if (ini != "" && !renriMex.RenriMex.ReadConfig(out error, Path.GetFullPath(ini)))
            {
                Console.WriteLine(error);
                return 1;
            }

            // As InitWithSOLIDWORKS does it: no dialogs in the console mode
            if (!ui)
                renriMex.RenriMex.config.ShowDialog = false;

            string[] lines = File.ReadAllLines(csv).Where(x => x.Trim().Length > 0).ToArray();
            DataTable dataTable = new DataTable(Path.GetFileNameWithoutExtension(csv));
            foreach (string title in lines[0].Split(','))
                dataTable.Columns.Add(title.Trim());
            foreach (string line in lines.Skip(1))
                dataTable.Rows.Add(line.Split(',').Select(x => (object)x.Trim()).ToArray());

            BomExporter.CTable table = new BomExporter.CTable(renriMex.RenriMex);
            table.TableData = new BomExporter.CTableData();
            table.TableData.RefModelPath = Path.GetFullPath(csv);
            table.TableData.ModelPath = Path.GetFullPath(csv);
            List<string> errors = new List<string>();
            table.LoadIntoDataTable(dataTable, dataTable.TableName, ref errors);

            string files, status;
            bool ok = renriMex.ExportFromAPI(new Dictionary<string, BomExporter.CTable> { { table.TableName, table } }, out files, out errors, out status, Path.GetFullPath(csv));
            Console.WriteLine("Result: " + ok);
            Console.WriteLine("Status: " + status);
            foreach (string e in errors)
                Console.WriteLine("Error: " + e);
            foreach (string f in files.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                Console.WriteLine("Written: " + f);
            return ok ? 0 : 1;
        }

        private static void PrintWrittenFiles(string folder, DateTime since)
        {
            foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(x => File.GetLastWriteTime(x) >= since.AddSeconds(-1)))
                Console.WriteLine("Written: " + f);
        }
    }
}
