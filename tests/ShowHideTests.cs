/*
 * Opens the Show/Hide Rows dialog through the host while Host.Run's timer passes the dialog to
 * each test's callback and collects message box texts. Row types come from column A of the table
 * sheets Host.Book writes. The tests check the boxes, which rows the print shows hidden, and the
 * messages for bad types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelvoLin.Tests
{
    /// <summary>The Show/Hide Rows dialog and its four buttons.</summary>
    public class ShowHideTests
    {
        static readonly string NL = Environment.NewLine;
        /// <summary>
        /// This throws unless exactly one check box has the caption.
        /// </summary>
        static CheckBox Box(Form d, string caption) => d.Controls.OfType<CheckBox>().Single(c => c.Text == caption);

        [Fact]
        public void OkHidesUncheckedTypesAndShowsCheckedOnEveryTableSheet()
        {
            var host = new Host(Host.Book(edit: wb =>
            {
                wb.Worksheet("Sheet1").Row(5).Hide();
                wb.Worksheet("Sheet2").Cell(9, 1).Value = 41;
                wb.Worksheet("Sheet2").Row(9).Hide();
            }));
            var boxes = new List<string>();
            string p = host.Run(new List<string>(), d =>
            {
                boxes.AddRange(d.Controls.OfType<CheckBox>().Select(c => c.Top + " " + c.Text + " " + c.Checked));
                boxes.Add("buttons " + d.shFormOK.Top + " " + d.shFormClearAll.Top);
                d.shFormClearAll.PerformClick();
                Assert.DoesNotContain(d.Controls.OfType<CheckBox>(), c => c.Checked);
                d.shFormCheckAll.PerformClick();
                Box(d, "Frequency").Checked = false;
                d.shFormOK.PerformClick();
            }, "ribbon Show/Hide Rows", "print");
            // Boxes sit 30 apart from 10, and OK and Clear All share the row below the last box.
            // Vert Pct and type 41 start unchecked; the book hides Sheet1's row 5 and Sheet2's row
            // 9.
            Assert.Equal(new[] { "10 Table Titles True", "40 Column Titles True", "70 Weighted Base Frequency True",
                "100 Frequency True", "130 Vert Pct False", "160 Rows Between Tables True",
                "190 Unknown Row Type 41 False", "buttons 220 220" }, boxes);
            foreach (string sheet in new[] { "sheet Sheet1", "sheet Sheet2" })
            {
                string rows = p.Substring(p.IndexOf(sheet));
                // Index 0 is the sheet line, so index 4 is row 4. Rows 4 and 6 (type 2) should end
                // hidden, and row 5 should show, though Sheet1 hid it before.
                Assert.StartsWith("  4 hidden | 2 ", rows.Split('\n')[4]);
                Assert.StartsWith("  5 | 3 ", rows.Split('\n')[5]);
                Assert.StartsWith("  6 hidden | 2 ", rows.Split('\n')[6]);
            }
            Assert.Contains("  9 hidden | 41 ", p);
            // The five are rows 4 and 6 on both table sheets, plus Sheet2's row 9 of type 41.
            Assert.Equal(5, p.Split(new[] { " hidden |" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void CancelChangesNoRow()
        {
            bool shown = false;
            string p = new Host().Run(new List<string>(), d =>
            {
                shown = true;
                Box(d, "Frequency").Checked = false;
                d.shFormCancel.PerformClick();
            }, "bar Show/Hide Rows", "print");
            // Without this, the next check would also pass if no dialog had opened.
            Assert.True(shown);
            Assert.DoesNotContain(" hidden |", p);
        }

        [Fact]
        public void InvalidRowTypeIsReportedAndNoDialogShown()
        {
            var messages = new List<string>();
            var host = new Host(Host.Book(edit: wb =>
            {
                wb.Worksheet("Sheet2").Cell(4, 1).Value = "abc";
                wb.Worksheet("Sheet2").Cell(6, 1).Value = 0;
                wb.Worksheet("Plain").Cell(2, 1).Value = "not a type";
            }));
            host.Run(messages, d => { messages.Add("dialog"); d.shFormCancel.PerformClick(); }, "ribbon Show/Hide Rows");
            // Only Sheet2's text and zero are expected as errors, not Plain's text. The dialog's
            // callback would have added "dialog" to the messages.
            Assert.Equal(new[] { "Row 4: Invalid or unknown row type", "Row 6: Invalid or unknown row type",
                "Can not display show/hide dialog because of errors" }, messages);
        }
    }
}
