// The host's part: a short program that plays Excel. It registers an add-in as regasm does, loads the
// registered add-ins, opens a workbook, if one is given, and runs commands read from standard input, one a line.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using AddinExpress.MSO;
    using Microsoft.Win32;

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "/register" || args[0] == "/unregister"))
            {
                Register(args[1], args[0] == "/register");
                return;
            }
            _Application app = Start(args.FirstOrDefault());
            string line;
            while ((line = Console.ReadLine()) != null) Run(app, line, Console.Out);
        }

        /// <summary>Calls the assembly's [ComRegisterFunction] or [ComUnregisterFunction] methods with their types.</summary>
        public static void Register(string assembly, bool install)
        {
            // Unlike regasm, which also writes the COM class entries for the assembly's types,
            // only the attributed register or unregister methods are called here.
            Type attr = install ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            foreach (Type t in Assembly.LoadFrom(assembly).GetTypes())
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.IsDefined(attr)) m.Invoke(null, new object[] { t });
        }

        /// <summary>Loads and connects each registered add-in, then opens the book, if one is given, and activates it.</summary>
        public static _Application Start(string book)
        {
            var app = new _Application();
            using (RegistryKey addins = Registry.CurrentUser.OpenSubKey(_Application.AddinsKey))
                foreach (string progId in addins?.GetSubKeyNames() ?? new string[0])
                    using (RegistryKey k = addins.OpenSubKey(progId))
                    {
                        // Only a LoadBehavior of exactly 3, stored as a number, loads the add-in
                        // in this host. Excel also loads add-ins set to other values, such as 9
                        // (on demand) or 16 (connect first time).
                        if (!3.Equals(k.GetValue("LoadBehavior"))) continue;
                        Type t = Assembly.LoadFrom((string)k.GetValue("Assembly")).GetTypes().First(x =>
                            string.Equals(x.GetCustomAttribute<ProgIdAttribute>()?.Value, progId, StringComparison.OrdinalIgnoreCase));
                        // The type is created directly and handed the application by property,
                        // where Excel would create the COM object from its ProgId and call its
                        // IDTExtensibility2 OnConnection.
                        var module = (ADXAddinModule)Activator.CreateInstance(t);
                        module.HostApplication = app;
                        ADXAddinModule.CurrentInstance = module;
                        app.AddIns.Add(module);
                    }
            if (book == null) return app;
            app.ActiveWorkbook = new Workbook(app, book);
            Raise(Console.Out, () =>
            {
                foreach (ADXAddinModule m in app.AddIns)
                    foreach (ADXExcelAppEvents e in m.GetContainer().Components.OfType<ADXExcelAppEvents>())
                        e.OnWorkbookActivate(app.ActiveWorkbook);
            });
            return app;
        }

        /// <summary>select SHEET!ADDRESS, ribbon CAPTION [ITEM], bar CAPTION [ITEM], print, save FILE.</summary>
        public static void Run(_Application app, string line, TextWriter o)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, 2);
            string rest = w.Length > 1 ? w[1] : "";
            Workbook book = app.ActiveWorkbook;
            var all = app.AddIns.SelectMany(m => m.GetContainer().Components.OfType<ADXComponent>())
                .Where(x => x.Caption != null && !(x is ADXRibbonItem)).ToList();
            switch (w[0])
            {
                case "select":
                    int bang = rest.LastIndexOf('!');
                    Worksheet sh = bang < 0 ? (Worksheet)book.ActiveSheet : book.Worksheets.First(s => s.Name == rest.Substring(0, bang));
                    book.ActiveSheet = sh;
                    sh.Selection = sh.get_Range(rest.Substring(bang + 1), null);
                    break;
                case "ribbon":
                case "bar":
                    string item = null;
                    var controls = all.Where(x => (x is ADXRibbonControl) == (w[0] == "ribbon")).ToList();
                    ADXComponent c = controls.FirstOrDefault(x => x.Caption == rest);
                    int sp = rest.LastIndexOf(' ');
                    if (c == null && sp > 0)
                    {
                        item = rest.Substring(sp + 1);
                        c = controls.FirstOrDefault(x => x.Caption == rest.Substring(0, sp));
                    }
                    if (c == null) o.WriteLine("No control " + rest);
                    else if (!c.Enabled) o.WriteLine(c.Caption + " is disabled");
                    else Raise(o, () => { if (!c.Use(item)) o.WriteLine(c.Caption + " has no item " + item); });
                    break;
                case "print":
                    foreach (Worksheet s in book?.Worksheets ?? new List<Worksheet>())
                    {
                        o.WriteLine("sheet " + s.Name + ", hidden columns:" + string.Concat(
                            s.Ws.Columns().Where(col => col.IsHidden).Select(col => " " + col.ColumnLetter())));
                        Range used = s.UsedRange;
                        for (int r = 1; r <= used.Rows.Count; r++)
                        {
                            var row = (Range)used.Rows[r, null];
                            o.WriteLine("  " + row.First.RangeAddress.FirstAddress.RowNumber + ((bool)row.Hidden ? " hidden" : "")
                                + string.Concat(Enumerable.Range(1, used.Columns.Count).Select(i => (Range)row.Cells[i, null])
                                .Select(x => " | " + x.Value + " [" + x.NumberFormat + "]")));
                        }
                    }
                    foreach (ADXComponent x in all) o.WriteLine((x is ADXRibbonControl ? "ribbon " : "bar ") + x);
                    break;
                case "save":
                    book.Book.SaveAs(rest);
                    break;
                default:
                    o.WriteLine("Unknown command " + w[0]);
                    break;
            }
        }

        /// <summary>An error in the add-in's handler is shown, as Excel does, and the host goes on.</summary>
        private static void Raise(TextWriter o, Action a)
        {
            try { a(); }
            catch (Exception e) { o.WriteLine("Add-in error: " + (e.InnerException ?? e).Message); }
        }
    }
}
