/*
 * Checks, through the host's print, the number formats that the decimal and fraction controls set
 * and the cells that Copy Visible and Paste move. Sheet takes one sheet's header and its indented
 * row lines, stopping at the first line that starts with a non-space. Formats turns one row into
 * its bracketed formats, with index 0 for column A. A single Host keeps its state between Run
 * calls.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BelvoLin.Tests
{
    /// <summary>Percent decimals, percent as fraction, Copy Visible and Paste.</summary>
    public class FormatCopyTests
    {
        static readonly string NL = Environment.NewLine;

        /// <summary>The sheet's lines in the host's print.</summary>
        static string Sheet(string print, string name) =>
            Regex.Match(print, "sheet " + name + ".*?" + NL + "(?=\\S)", RegexOptions.Singleline).Value;

        /// <summary>
        /// In the default book, row 5 of Sheet1 prints as "  5 | 3 [General] | flex 5 [General] |
        /// print 5 [General] | 54 [0.0%] ...", giving three General formats and then the percent
        /// format. The trailing space keeps row 50 from matching.
        /// </summary>
        static string[] Formats(string sheet, int row) =>
            sheet.Split('\n').Single(l => l.StartsWith("  " + row + " ")).Split('[').Skip(1).Select(f => f.Split(']')[0]).ToArray();

        [Fact]
        public void DecimalsSetPercentRowsOfEveryTableSheetFromColumnD()
        {
            var host = new Host();
            // No control is captioned "Dec 2", so the host splits at the last space and selects
            // item 2 of Dec. Rows 5 and 7 are Host.Book's type 3 rows.
            string p = host.Run("ribbon Dec 2", "print");
            foreach (string s in new[] { "Sheet1", "Sheet2" })
            {
                Assert.Equal(new[] { "General", "General", "General", "0.00%", "0.00%", "0.00%", "0.00%", "0.00%" }, Formats(Sheet(p, s), 5));
                Assert.Equal(new[] { "0.00%" }, Formats(Sheet(p, s), 7).Skip(3).Distinct());
                Assert.Equal(new[] { "General" }, Formats(Sheet(p, s), 4).Distinct());
            }
            Assert.Contains("  1 | 3 [General]", Sheet(p, "Plain"));
            Assert.Equal("0%", Formats(Sheet(host.Run("bar Dec 0", "print"), "Sheet2"), 7)[7]);
        }

        [Fact]
        public void FractionSwitchesKeepingDecimalsAndDecimalsKeepFraction()
        {
            var host = new Host();
            // Index 3 is column D of percent row 5, expected as 0.0 once the check box is pressed.
            Assert.Equal("0.0", Formats(Sheet(host.Run("ribbon Pct as Fraction", "print"), "Sheet1"), 5)[3]);
            string p = host.Run("bar Pct/Frac", "print");
            Assert.Equal("0.0%", Formats(Sheet(p, "Sheet2"), 5)[3]);
            Host.HasLines(p, "bar Pct/Frac: enabled, adxMsoButtonUp");
            p = host.Run("bar Pct/Frac", "bar Dec 3", "print");
            Assert.Equal("0.000", Formats(Sheet(p, "Sheet1"), 7)[7]);
            Host.HasLines(p, "bar Pct/Frac: enabled, adxMsoButtonDown");
        }

        [Fact]
        public void CopyVisibleLeavesOutHiddenCellsAndPastesOnAnotherSheet()
        {
            var host = new Host(Host.Book(edit: wb =>
            {
                wb.Worksheet("Sheet1").Row(5).Hide();
                wb.Worksheet("Sheet1").Column(5).Hide();
            }));
            // With Sheet1's row 5 and column E hidden, and C already hidden, D4:F7 leaves rows 4,
            // 6 and 7 and columns D and F. Pasting at B2 should give 44 and 46 in row 2 through 74
            // and 76 in row 4, with row 7's 0.0% format.
            string p = host.Run("select Sheet1!D4:F7", "ribbon Copy Visible Rows", "select Plain!B2", "ribbon Paste", "print");
            Assert.Equal("sheet Plain, hidden columns:" + NL + "  1 | 3 [General] |  [General] |  [General]" + NL
                + "  2 |  [General] | 44 [General] | 46 [General]" + NL + "  3 |  [General] | 64 [General] | 66 [General]" + NL
                + "  4 |  [General] | 74 [0.0%] | 76 [0.0%]" + NL, Sheet(p, "Plain"));
        }

        [Fact]
        public void SingleCellCopiesNothingAndPasteOfNothingChangesNothing()
        {
            var host = new Host();
            string p = host.Run("select Sheet1!D4", "bar Copy Visible", "select Plain!B2", "ribbon Paste", "print");
            Assert.Equal("sheet Plain, hidden columns:" + NL + "  1 | 3 [General]" + NL, Sheet(p, "Plain"));
        }
    }
}
