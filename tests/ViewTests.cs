/*
 * Checks that the add-in loads only while registered, and which view, fraction and decimal states
 * its controls show after a workbook is activated. It then drives the column-hiding views and
 * commands. Most tests read the host's print: its sheet lines list hidden columns, and its control
 * lines give the caption, the enabled state, and the pressed state or selected item.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace BelvoLin.Tests
{
    /// <summary>Install, workbook activation, print and flex views, hiding and unhiding columns.</summary>
    public class ViewTests
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void UnregisteredAddinIsNotLoaded()
        {
            Program.Register(Host.Addin, false);
            // No cell, sheet name or header of Host.Book holds "ribbon", so the word is missing
            // only when no control line is printed. The finally re-registers the add-in so that
            // later tests, which run one at a time, load it.
            try { Assert.DoesNotContain("ribbon", new Host().Run("print")); }
            finally { Program.Register(Host.Addin, true); }
            Assert.Contains("ribbon Print View", new Host().Run("print"));
        }

        [Fact]
        public void ActivationReadsFlexViewAndFirstFormattedPercentRow()
        {
            // With D5 of Sheet1 set to General, Dec is still expected at item 2, the decimals of
            // the book's 0.00% cells.
            string p = new Host(Host.Book(pct: "0.00%", edit: wb =>
                wb.Worksheet("Sheet1").Cell(5, 4).Style.NumberFormat.Format = "General")).Run("print");
            Host.HasLines(p, "ribbon Flex View: disabled, pressed",
                "ribbon Print View: enabled, not pressed",
                "ribbon Pct as Fraction: enabled, not pressed",
                "bar Pct/Frac: enabled, adxMsoButtonUp",
                "ribbon Dec: enabled, item 2",
                "bar Dec: enabled, item 2");
        }

        [Fact]
        public void ActivationReadsPrintViewFractionAndDisabledToggle()
        {
            // The book uses signature v0 instead of v1, fraction format 0.0, and column C shown on
            // both sheets. Pct/Frac runs after print, so the print shows the state before it, and
            // the last line is the host's disabled message.
            string p = new Host(Host.Book(sig: "UncleTableSig-v0", pct: "0.0", edit: wb =>
            {
                wb.Worksheet("Sheet1").Column(3).Unhide();
                wb.Worksheet("Sheet2").Column(3).Unhide();
            })).Run("print", "bar Pct/Frac");
            Host.HasLines(p, "ribbon Print View: disabled, pressed",
                "ribbon Flex View: enabled, not pressed",
                "ribbon Pct as Fraction: disabled, pressed",
                "bar Pct/Frac: disabled, adxMsoButtonDown",
                "ribbon Dec: enabled, item 1",
                "bar Dec: enabled, item 1");
            Assert.EndsWith("Pct/Frac is disabled" + NL, p);
        }

        [Fact]
        public void ActivationWithACommentShorterThanTheSignatureDisablesTheToggle()
        {
            // Column C stays hidden, so Flex View should be pressed, while the short comment
            // should leave the toggle disabled and unpressed.
            string p = new Host(Host.Book(sig: "Note")).Run("print");
            Host.HasLines(p, "ribbon Flex View: disabled, pressed",
                "ribbon Pct as Fraction: disabled, not pressed",
                "bar Pct/Frac: disabled, adxMsoButtonUp");
        }

        [Fact]
        public void ControlsUsedBeforeAnyWorkbookIsActivatedDoNothing()
        {
            string p = new Host(null).Run("ribbon Show/Hide Rows", "bar Copy Visible", "ribbon Paste", "bar Print View",
                "ribbon Flex View", "ribbon Dec 2", "bar Dec 3", "ribbon Pct as Fraction", "bar Pct/Frac", "bar Hide Cols", "ribbon Unhide Cols");
            // Empty output means the host wrote no "No control", "is disabled", "has no item" or
            // "Add-in error" line. So every caption was found and enabled, each Use returned true,
            // and no handler threw.
            Assert.Equal("", p);
        }

        [Fact]
        public void PrintViewHidesAAndBAndShowsCOnTableSheetsOnly()
        {
            string p = new Host().Run("ribbon Print View", "print", "bar Copy Visible");
            Host.HasLines(p, "sheet Sheet1, hidden columns: A B",
                "sheet Sheet2, hidden columns: A B",
                "sheet Plain, hidden columns:",
                "ribbon Print View: disabled, pressed",
                "ribbon Flex View: enabled, not pressed");
            // Copy Visible runs after print, so its disabled message is the last line.
            Assert.EndsWith("Copy Visible is disabled" + NL, p);
        }

        [Fact]
        public void FlexViewFromBarHidesAAndCAndShowsB()
        {
            var host = new Host();
            string p = host.Run("ribbon Print View", "bar Flex View", "print");
            Host.HasLines(p, "sheet Sheet1, hidden columns: A C",
                "sheet Sheet2, hidden columns: A C",
                "sheet Plain, hidden columns:",
                "ribbon Flex View: disabled, pressed",
                "ribbon Print View: enabled, not pressed");
            Assert.Contains("bar Copy Visible: enabled", p);
        }

        [Fact]
        public void HideColumnsHidesEachAreaOfTheSelectionOnEveryTableSheet()
        {
            // The address after the bang is two areas, E1:F1 and H1. Column C was already hidden,
            // and Sheet2 should match Sheet1 though the selection is on Sheet1.
            string p = new Host().Run("select Sheet1!E1:F1,H1", "bar Hide Cols", "print");
            Host.HasLines(p, "sheet Sheet1, hidden columns: C E F H",
                "sheet Sheet2, hidden columns: C E F H",
                "sheet Plain, hidden columns:");
        }

        [Fact]
        public void UnhideColsShowsColumnsFromDOnAndLeavesAToC()
        {
            // "Hide Columns" is the ribbon's caption, and "Hide Cols" is the bar's.
            string p = new Host().Run("select Sheet2!D1:H1", "ribbon Hide Columns", "ribbon Unhide Cols", "print");
            Host.HasLines(p, "sheet Sheet1, hidden columns: C",
                "sheet Sheet2, hidden columns: C");
        }
    }
}
