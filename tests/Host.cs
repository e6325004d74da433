using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Microsoft.Office.Interop.Excel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelvoLin.Tests
{
    /// <summary>The add-in registered, loaded and activated by the host, on a workbook the test writes.</summary>
    public class Host
    {
        public static readonly string Addin = typeof(AddinModule).Assembly.Location;
        static Host() { Program.Register(Addin, true); }

        /// <summary>Two table sheets (A1 comment sig, C hidden, percent rows 5 and 7 in pct) and a plain sheet.</summary>
        public static string Book(string sig = "UncleTableSig-v1", string pct = "0.0%", Action<XLWorkbook> edit = null)
        {
            var wb = new XLWorkbook();
            int[] types = { 23, 24, 35, 2, 3, 2, 3, 38 };
            foreach (string name in new[] { "Sheet1", "Sheet2" })
            {
                IXLWorksheet ws = wb.AddWorksheet(name);
                for (int r = 1; r <= types.Length; r++)
                {
                    ws.Cell(r, 1).Value = types[r - 1];
                    ws.Cell(r, 2).Value = "flex " + r;
                    ws.Cell(r, 3).Value = "print " + r;
                    for (int c = 4; c <= 8; c++)
                    {
                        ws.Cell(r, c).Value = r * 10 + c;
                        if (types[r - 1] == 3) ws.Cell(r, c).Style.NumberFormat.Format = pct;
                    }
                }
                ws.Cell(1, 1).Comment.AddText(sig);
                ws.Column(3).Hide();
            }
            wb.AddWorksheet("Plain").Cell(1, 1).Value = 3;
            edit?.Invoke(wb);
            string path = Path.GetTempFileName() + ".xlsx";
            wb.SaveAs(path);
            return path;
        }

        public readonly _Application App;
        public Host(string book) { App = Program.Start(book); }
        public Host() : this(Book()) { }

        /// <summary>Runs the host's commands and returns what it printed.</summary>
        public string Run(params string[] lines)
        {
            var o = new StringWriter();
            foreach (string line in lines) Program.Run(App, line, o);
            return o.ToString();
        }

        /// <summary>Runs the commands while a timer answers the windows they open: the text of each message box
        /// goes to messages and the box is closed; the Show/Hide dialog, once shown, is handed to dialog.</summary>
        public string Run(List<string> messages, Action<ShowHideForm> dialog, params string[] lines)
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                    if (f is ShowHideForm d) dialog(d);
                    else
                    {
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
            };
            timer.Start();
            try { return Run(lines); }
            finally { timer.Dispose(); }
        }

        /// <summary>Each line stands whole in the host's print.</summary>
        public static void HasLines(string print, params string[] lines)
        {
            foreach (string line in lines) Assert.Contains(line + Environment.NewLine, print);
        }

        /// <summary>The workbook as the host's save writes it.</summary>
        public XLWorkbook Saved()
        {
            string path = Path.GetTempFileName() + ".xlsx";
            Run("save " + path);
            return new XLWorkbook(path);
        }
    }
}
